/*
 * Shows a preview of one of three characters with its name, and saves the choice to ScoreManager.
 * When enabled, it reads the stored index (0 main, 1 chiness, 2 girl), turns on only that
 * character and its name, and marks that button as selected. The three Select methods only swap
 * which preview is visible. SelectButton then checks which preview object is active and saves the
 * matching index, so a preview must be chosen before SelectButton runs.
 */
using UnityEngine;

public class CharacterScript : MonoBehaviour {
	public ScoreManager scoreManagerScript;
	public UISprite mainUnselected;
	public UISprite chinessUnselected;
	public UISprite girlUnselected;
	public GameObject mainCharacter;
	public GameObject chinessCharacter;
	public GameObject girlCharacter;
	public GameObject mainCharacterName;
	public GameObject chinessCharacterName;
	public GameObject girlCharacterName;
	
	void Awake()
	{
		// Ad loading starts in Awake, so it begins before any Start runs, each time this object is
		// created.
		StartApp.StartAppWrapper.loadAd();
	}
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnEnable()
	{
		// An index other than 0, 1 or 2 matches no branch and leaves every object as the scene set
		// it. Only the current button is set to selected here; the other two button sprites are
		// not reset.
		if(scoreManagerScript.GetCharacterNumber() == 0)
		{
			mainCharacter.SetActiveRecursively(true);
			mainCharacterName.SetActiveRecursively(true);
			chinessCharacter.SetActiveRecursively(false);
			chinessCharacterName.SetActiveRecursively(false);
			girlCharacter.SetActiveRecursively(false);
			girlCharacterName.SetActiveRecursively(false);
			mainUnselected.spriteName = "selected_bnt";
		} else if(scoreManagerScript.GetCharacterNumber() == 1)
		{
			mainCharacter.SetActiveRecursively(false);
			mainCharacterName.SetActiveRecursively(false);
			chinessCharacter.SetActiveRecursively(true);
			chinessCharacterName.SetActiveRecursively(true);
			girlCharacter.SetActiveRecursively(false);
			girlCharacterName.SetActiveRecursively(false);
			chinessUnselected.spriteName = "selected_bnt";
		} else if(scoreManagerScript.GetCharacterNumber() == 2)
		{
			mainCharacter.SetActiveRecursively(false);
			mainCharacterName.SetActiveRecursively(false);
			chinessCharacter.SetActiveRecursively(false);
			chinessCharacterName.SetActiveRecursively(false);
			girlCharacter.SetActiveRecursively(true);
			girlCharacterName.SetActiveRecursively(true);
			girlUnselected.spriteName = "selected_bnt";
		}
	}
	
	/// <summary>
	/// This is only a preview; nothing is saved until SelectButton runs.
	/// </summary>
	public void SelectMainCharacter(){
		chinessCharacter.SetActiveRecursively(false);
		chinessCharacterName.SetActiveRecursively(false);
		girlCharacter.SetActiveRecursively(false);
		girlCharacterName.SetActiveRecursively(false);
		mainCharacter.SetActiveRecursively(true);
		mainCharacterName.SetActiveRecursively(true);
	}
	
	public void SelectChinessCharacter(){
		chinessCharacter.SetActiveRecursively(true);
		chinessCharacterName.SetActiveRecursively(true);
		girlCharacter.SetActiveRecursively(false);
		girlCharacterName.SetActiveRecursively(false);
		mainCharacter.SetActiveRecursively(false);
		mainCharacterName.SetActiveRecursively(false);
	}
	
	public void SelectGirlCharacter(){
		chinessCharacter.SetActiveRecursively(false);
		chinessCharacterName.SetActiveRecursively(false);
		girlCharacter.SetActiveRecursively(true);
		girlCharacterName.SetActiveRecursively(true);
		mainCharacter.SetActiveRecursively(false);
		mainCharacterName.SetActiveRecursively(false);
	}
	
	public void SelectButton() {
		// Checks main, then girl, then chiness. If more than one is active, the first in that
		// order wins; if none is active, nothing is saved. Girl saves index 2 and chiness saves
		// index 1.
		if(mainCharacter.active)
		{
			scoreManagerScript.SetCharacter(0);
			mainUnselected.spriteName = "selected_bnt";
			girlUnselected.spriteName = "unselected_bnt";
			chinessUnselected.spriteName = "unselected_bnt";
		} else if(girlCharacter.active)
		{
			scoreManagerScript.SetCharacter(2);
			mainUnselected.spriteName = "unselected_bnt";
			girlUnselected.spriteName = "selected_bnt";
			chinessUnselected.spriteName = "unselected_bnt";
		} else if(chinessCharacter.active)
		{
			scoreManagerScript.SetCharacter(1);
			mainUnselected.spriteName = "unselected_bnt";
			girlUnselected.spriteName = "unselected_bnt";
			chinessUnselected.spriteName = "selected_bnt";
		}
	}		
}
