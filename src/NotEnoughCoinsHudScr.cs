/*
 * A popup panel that Escape or Cancel simply hides. GetCoinsClick also closes whichever of the
 * boost or character panels is open, then opens the in-app purchase panel.
 */
using UnityEngine;

public class NotEnoughCoinsHudScr : MonoBehaviour {
	
	public GameObject InAppPurchaseHud;
	public GameObject BoostHud;
	public GameObject characterHud;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	if(Input.GetKeyDown("escape"))
		{
		  gameObject.SetActiveRecursively(false);
		}
	}
	
	void OnEnable()
	{
	 
	}
	
	void GetCoinsClick()
	{
	   gameObject.SetActiveRecursively(false);
	   // Only one source panel is closed: if both are active, BoostHud is closed and characterHud
	   // stays on.
	   if(BoostHud.active == true)
	   {
	     BoostHud.SetActiveRecursively(false);
	   }else if(characterHud.active == true)
	   {
		 characterHud.SetActiveRecursively(false);
	   }
	   InAppPurchaseHud.SetActiveRecursively(true);
	}
	void CancelBtnClick()
	{
	   gameObject.SetActiveRecursively(false);
	}
}
