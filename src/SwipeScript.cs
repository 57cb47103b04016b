/*
 * Turns mouse drags or touch moves into a value in swipeDirection while the game runs; a saved
 * "Touch" of 0 selects touch input and 1 selects mouse input. Both paths use the angle between the
 * drag vector and screen up: up to 45° gives UP, over 45° to 135° gives RIGHT or LEFT by the sign
 * of x, and over 135° gives DOWN. The value stays set until ResetSwipe writes NO_SWIPE.
 */
using UnityEngine;

public enum SwipeDirection
{
   UP,RIGHT,LEFT,DOWN,NO_SWIPE
}

public class SwipeScript : MonoBehaviour {
	
	Vector3 mousePos;
	bool startSwipe;
	Vector3 startPos;
	Vector3 EndPos;
	private float _angleSwipe;
	private float xSign;
	private float ySign;
	
	public SwipeDirection swipeDirection;
	private GameObject gameMngr;
	
	private float fingerStartTime = 0f;
	Vector2 fingerStartPos = Vector2.zero;
	bool isSwipe = false;
	float minSwipeDist = 50.0f;
	float maxSwipeTime = 0.5f;
	
	// Use this for initialization
	void Start () {
		gameMngr = GameObject.Find("GameManager");
		swipeDirection = SwipeDirection.NO_SWIPE;
	}
	
	// Update is called once per frame
	void Update () {
		if(gameMngr.GetComponent<MainScript>().gameState == GameState.GameRunning)
		{
		    if(PlayerPrefs.GetInt("Touch") == 0)
			{
			  SwipeByTouch();
			}else if(PlayerPrefs.GetInt("Touch") == 1)
			{
			  SwipeObject();
			}
		}
	}
	
	
	
	private void SwipeObject()
	{
		if(Input.GetMouseButtonDown(0))
		{
           mousePos = Input.mousePosition;
		}
		if(Input.GetMouseButtonUp(0))
		{
		   // mousePos holds the press position until release and is then replaced by the drag
		   // vector.
		   mousePos = Input.mousePosition - mousePos;
		   _angleSwipe = Vector3.Angle(mousePos,Vector3.up);
		   xSign = Mathf.Sign(mousePos.x);
		   ySign = Mathf.Sign(mousePos.y);
		   // Drags whose squared length is 750 or less, about 27 pixels, are ignored. For example,
		   // a 20-pixel drag gives 400.
		   if(mousePos.sqrMagnitude > 750){
		   // For example, a drag of (30, -40) makes an angle of about 127° with up, and its x sign
		   // is +1, so it becomes RIGHT.
		   if(ySign == 1	&& _angleSwipe <= 45)
		   {
			   swipeDirection = SwipeDirection.UP;
		   }
		   if(_angleSwipe > 45 && _angleSwipe <= 135)
		   {
			  if(xSign == 1)
			  {
				  swipeDirection = SwipeDirection.RIGHT;
			  }else{
				  swipeDirection = SwipeDirection.LEFT;
			  }
		   }
		   if(ySign == -1 && _angleSwipe > 135){
			  swipeDirection = SwipeDirection.DOWN; 
		   }
		 }
		}
	}
	private void SwipeByTouch()
	{
		if(Input.touchCount > 0)
		{
			  Touch t = Input.touches[0];
			  if(t.phase == TouchPhase.Began)
			  {
			     startPos = t.position;
			  }
			  // Touch swipes fire during the move, once per finger-down; startSwipe blocks further
			  // swipes until the touch ends or is cancelled.
			  if(t.phase == TouchPhase.Moved && startSwipe == false)
			  {
				  
				 EndPos = t.position;
				 mousePos = EndPos - startPos;
				 // Dividing by screen size makes the threshold a fraction of the screen: 0.00005
				 // squared is about 0.7% of width along one axis, roughly 7.6 pixels on a
				 // 1080-wide screen.
				 Vector2 normalizePos = new Vector2(mousePos.x/Screen.width,mousePos.y/Screen.height);
			  if(normalizePos.sqrMagnitude > 0.00005f)
			  {
			     startSwipe = true;
				 _angleSwipe = Vector3.Angle(mousePos,Vector3.up);
				 xSign = Mathf.Sign(mousePos.x);
				 ySign = Mathf.Sign(mousePos.y);
				 if(ySign == 1	&& _angleSwipe <= 45)
		         {
			        swipeDirection = SwipeDirection.UP;
		         }
		         if(_angleSwipe > 45 && _angleSwipe <= 135)
		         {
			         if(xSign == 1)
			         {
				        swipeDirection = SwipeDirection.RIGHT;
			         }else{
				        swipeDirection = SwipeDirection.LEFT;
			         }
		         }
		         if(ySign == -1 && _angleSwipe > 135){
			        swipeDirection = SwipeDirection.DOWN; 
		         }
			  }
			}
			if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
			{
				startSwipe = false;
			}
		}
	}
	
	void ResetSwipe()
	{
		swipeDirection = SwipeDirection.NO_SWIPE;
	}
	/// <summary>
	/// A touch counts here if it ends within maxSwipeTime of starting and travels more than
	/// minSwipeDist; the larger axis then decides the direction, so (80, -30) gives RIGHT. Each
	/// ended touch schedules ResetSwipe 0.001 s later, which clears the value on a later frame.
	/// </summary>
	private void SwipeWithGestures(){
		if (Input.touchCount > 0) {
			foreach (Touch touch in Input.touches) {
				switch (touch.phase) {
				case TouchPhase.Began:
					isSwipe = true;
					fingerStartTime = Time.time;
					fingerStartPos = touch.position;
				break;
				case TouchPhase.Canceled:
					isSwipe = false;
				break;
				case TouchPhase.Ended:
					float gestureTime = Time.time - fingerStartTime;
					float gestureDist = (touch.position - fingerStartPos).magnitude;
					if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist) {
						Vector2 direction = touch.position - fingerStartPos;
						if (Mathf.Abs(direction.x)>Mathf.Abs(direction.y)) {
							if(Mathf.Sign(direction.x) == 1)
							{
							  swipeDirection = SwipeDirection.RIGHT;
							}else{
							  swipeDirection = SwipeDirection.LEFT;
							}
						} else {
							if(Mathf.Sign(direction.y) == 1)
							{
							  swipeDirection = SwipeDirection.UP;							 
							}else{
							  swipeDirection = SwipeDirection.DOWN;	
							}
						}
					}
					Invoke("ResetSwipe",0.001f);
				break;
				}
			}
		}
	}

}
