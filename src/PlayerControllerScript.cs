/*
 * Runs a three-lane runner character each frame while the game is in the running state. It moves
 * the character through a CharacterController with forward speed, gravity and jumps. It reads the
 * swipe direction from SwipeScript to change lanes, roll or kick, and plays the clip that matches
 * the playerAnimation value. Collision and trigger callbacks react to tagged objects: zombies and
 * obstacles either end the game or move the zombie chase forward, turn triggers steer the player
 * round corners, and pickups set power-up states on MainScript. Coroutines and Invoke calls later
 * reset the animation state to None and end power-up visuals.
 */
using UnityEngine;
using System.Collections;

public class PlayerControllerScript : MonoBehaviour 
{

	public Texture2D transparentTex;
	public Material transparentMat;
	private int currentTex = 0;
	private	ZombieChase zombieChase;
	public GameObject shieldObj;
	public GameObject boostObj;
	public GameObject zombieHitEffect;
	public GameObject tornedo;
	PurchaseStoreScript _store;
	SwipeScript swipeScript;
	public ClickManagerScript clickManagerScript;
   public PlayerAnimations playerAnimation;
	/// <summary>
	/// By how this class indexes it: 0 run, 1 and 2 jump, 4 roll, 5 hit, 6 and 7 death, 8 right
	/// step, 9 left step, 10 kick. Index 10 is read, so the array needs at least 11 entries.
	/// </summary>
	public AnimationClip[] _animationClip;
	Transform _character;
	int jumpAnimIdx;
	bool isJumping;
	MainScript mainScript;
	public bool isTurn;
	/// <summary>
	/// isTurn is armed by a left swipe inside a "Turn" trigger. startTurn is true while a corner
	/// turn is being interpolated, and controller movement is skipped during that time.
	/// </summary>
	public bool startTurn;
	void Start () 
	{
		// Several objects are looked up by name or hierarchy path here. If one is missing, the
		// lookup returns null and the following member access throws.
		zombieChase = GameObject.Find ("ZombieChase").GetComponent<ZombieChase> ();
		// Only index 1 of each turn array is read or written, one flag per lane.
		turn0 = new bool[3];
		turn1 = new bool[3];
		turn2 = new bool[3];
		initialPos = gameObject.transform.position;
		controller = GetComponent<CharacterController>();
		moveDirection = Vector3.forward	;
		gameMngr= GameObject.Find("GameManager");
		_store = gameMngr.GetComponent<PurchaseStoreScript>();
		speed = gameMngr.GetComponent<MainScript>().playerSpeed;
		// Lanes are numbered 0 to 2, and the player starts in the middle lane.
		playerLane = 1;
		scoreManager = gameMngr.GetComponent<ScoreManager> ();
		// SelectCharacter must run before InitializeAnimationSpeeds and the magnet lookup, because
		// both read _character.
		SelectCharacter();
		playerAnimation = PlayerAnimations.None;
		mainScript = gameMngr.GetComponent<MainScript>();
        swipeScript = gameMngr.GetComponent<SwipeScript>();		
		isJumping = false;
		InitializeAnimationSpeeds();
		// This path is looked up under whichever model SelectCharacter chose, so it must exist in
		// each character model.
		magnetDummy = _character.FindChild("group19/nurbsCircle15/nurbsCircle7/R_wrist_sj/joint23/Mag").gameObject;
		magnetDummy.SetActiveRecursively (false);
		pointGO = transform.FindChild("Point");
		shieldPowerGO =  transform.FindChild("shield_power").gameObject;
		shiftPoint = false;
		blobShadow = transform.FindChild("Blob Shadow").gameObject;
		audioMngr = GameObject.Find ("Main Camera/AudioManager").GetComponent<AudioManager> ();
		lukaHitOnTop = false;
	}

	float speed = 10f;
		
	public float jumpHeight =  8.0f;
	public float gravity = 20.0f;
	public int playerLane;
	/// <summary>
	/// MovementBySwipe only reads entries 0 and 2, as a relative sideways shift, so each lane
	/// change moves 5.5 units.
	/// </summary>
	float[] _changePlayerPosX = {-5.5f, 0f, 5.5f};
	public float runAnimSpeed = 1.25f;
	public float jumpAnimSpeed = 0.9f;
	public float hitAnimSpeed = 1.3f;
	public float rollAnimSpeed = 1.7f;
	public float stepAnimSpeed = 1.0f;
	GameObject gameMngr;
	Vector3 moveDirection;
	CharacterController controller;

	/// <summary>
	/// Characters 0 and 1 share the "animation" model and differ only by their texture from
	/// charTextureArr. Any other number uses "girlv2". charMaterial is kept so blinkEffect can
	/// restore the skin afterwards.
	/// </summary>
	private void SelectCharacter()
	{
		charSelect = scoreManager.GetCharacterNumber ();
		if(charSelect == 0)
		{
			_character = transform.FindChild("animation");
			_character.FindChild("low_poly3").gameObject.renderer.material.mainTexture =charTextureArr[charSelect];
			_character.gameObject.SetActiveRecursively(true);
		} 
		else if(charSelect == 1)
		{
			_character = transform.FindChild("animation");
			_character.FindChild("low_poly3").gameObject.renderer.material.mainTexture =charTextureArr[charSelect];
			_character.gameObject.SetActiveRecursively(true);
		}
		else 
		{
			_character = transform.FindChild("girlv2");
			_character.gameObject.SetActiveRecursively(true);
		}
		charMaterial = _character.FindChild(charSelect == 0 || charSelect == 1 ? "low_poly3" : "girl").gameObject.renderer.material;

	}
	void Update () 
	{

		if(mainScript.gameState == GameState.GameRunning) 
		{
			
			// While a corner turn runs, the Lerp calls below move the player instead of the
			// controller. At 60 fps the position factor 30 * deltaTime is 0.5, so half of the
			// remaining distance is covered each frame.
			if(!startTurn)
			{
				UseCharacterControllerAccel();
			}
			MovementBySwipe();

			if(turn0[1]|| turn1[1] || turn2[1])
			{
				startTurn = true;
				// Gravity stays at 0 until a Turn?2 trigger or a grounded frame sets it back to
				// 100.
				gravity = 0;
				transform.rotation = Quaternion.Lerp(transform.rotation, target.transform.rotation, 20 * Time.deltaTime);
				transform.position = Vector3.Lerp(transform.position, nextTarget.transform.position + new Vector3(0, 1, 0), 30 * Time.deltaTime);
			}
			
			// None means a timed animation has ended, so the character falls back to running.
			if(playerAnimation == PlayerAnimations.None)
			{
				playerAnimation = PlayerAnimations.Run;
			}
			ManageAnimations();

			// The magnet model is hidden once neither of the two state slots holds Magnetron.
			if(magnetDummy.active && mainScript.playerState != PlayerState.Magnetron && mainScript.playerStateTwo != PlayerState.Magnetron)
			{
				magnetDummy.SetActiveRecursively(false);
			}
			
		}
		if(mainScript.gameState == GameState.GamePaused)
		{
			_character.animation.Stop();
		}
		if(shiftPoint)
		{
		}

	}

	int charSelect;
	Material charMaterial;
	public Texture[] charTextureArr;
	ScoreManager scoreManager;
	/// <summary>
	/// While grounded, the horizontal velocity is rebuilt from the current facing each frame and
	/// the vertical part is kept. Gravity is reset to 100 here, which undoes both the 500 used for
	/// a mid-air roll and the 0 used during turns. With jumpHeight 8 and gravity 100, upward speed
	/// reaches zero after 0.08 s.
	/// </summary>
	private void UseCharacterControllerAccel()
	{
		speed = mainScript.playerSpeed;
		if(controller.isGrounded)
		{
			gravity = 100;
			moveDirection = transform.forward * speed + new Vector3(0, moveDirection.y, 0);
			if(Input.GetButton("Jump") || swipeScript.swipeDirection == SwipeDirection.UP  || lukaHitOnTop)
			{
				if(swipeScript.swipeDirection == SwipeDirection.UP)
				{
					swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
				}
				moveDirection.y = jumpHeight;
				playerAnimation = PlayerAnimations.Jump;
				// The integer overload of Random.Range excludes its maximum, so this picks jump
				// clip 1 or 2.
				jumpAnimIdx = Random.Range(1, 3);	
				isJumping = true;
				lukaHitOnTop = false;
			}
		}
		// Gravity is applied even on the ground, which keeps the controller pressed down so
		// isGrounded stays true on the next frame.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}
	
	/// <summary>
	/// Sets the state to None after the delay, so Update switches back to the run clip.
	/// </summary>
	private IEnumerator ResetAnimation(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		playerAnimation = PlayerAnimations.None;
	}
	bool[] turn0;
	bool[] turn1;
	bool[] turn2;
	GameObject target;
	GameObject nextTarget;
	Vector3 initialPos;
	/// <summary>
	/// The sideways offset still to travel; it shrinks towards zero each frame.
	/// </summary>
	Vector3 finalPosition;
	void MovementBySwipe()
	{	
		if(swipeScript.swipeDirection == SwipeDirection.RIGHT )
		{
			swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
			// A right swipe in lane 2 is still consumed, but it does nothing.
			if(playerLane < 2)
			{
				playerLane += 1;
				// The offset is assigned rather than added, so a second swipe made mid-shift
				// starts again from a full 5.5 units.
				finalPosition = transform.right * _changePlayerPosX[2];
				if(controller.isGrounded)
				{
					playerAnimation = PlayerAnimations.RightStep;
					// The reset fires 0.3 s before the clip ends. For example, a 1.0 s clip resets
					// after 0.7 s.
					StartCoroutine(ResetAnimation(_character.animation[_animationClip[8].name].clip.length - .3f));
				}
			}
					
		}

		if(swipeScript.swipeDirection == SwipeDirection.LEFT)
		{
			swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
			// Inside a "Turn" trigger, a left swipe arms the corner turn instead of changing lane.
			if(!isTurnStarted)
			{
				if(playerLane > 0)
				{
					playerLane -= 1;
					finalPosition = transform.right * _changePlayerPosX[0];
					if(controller.isGrounded)
					{
						playerAnimation = PlayerAnimations.LeftStep;
						StartCoroutine(ResetAnimation(_character.animation[_animationClip[9].name].clip.length - .3f));
					}
				}
			}
			else
			{
				isTurn = true;
			}
		}
		// While the roll or kick clip is playing, a down swipe is left unconsumed, so it acts once
		// that clip stops.
		if(swipeScript.swipeDirection == SwipeDirection.DOWN && !_character.animation.IsPlaying(_animationClip[4].name) && !_character.animation.IsPlaying(_animationClip[10].name))
		{
			if(swipeScript.swipeDirection == SwipeDirection.DOWN)
			{
				swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
			}
			if(!controller.isGrounded)
			{
				// In the air, the high gravity pulls the player down quickly for the roll. Landing
				// restores 100.
				gravity = 500;
			}
			if(Random.value > 0.5)
			{
				playerAnimation = PlayerAnimations.Roll;
				// Clip length is divided by the playback speed. For example, a 1.7 s roll clip at
				// speed 1.7 resets after 1 s.
				StartCoroutine(ResetAnimation(_character.animation[_animationClip[4].name].clip.length / rollAnimSpeed));
			}
			else
			{
				playerAnimation = PlayerAnimations.Kick;
				// The kick plays at speed 0.5, so its real duration is twice the clip length. A 1
				// s clip resets after 1.7 s.
				StartCoroutine(ResetAnimation(2*_character.animation[_animationClip[10].name].clip.length -.3f));
			}
		}
		// Both the position and the offset move by at most 40 * deltaTime. At 60 fps that is about
		// 0.67 units per frame, so a 5.5 unit shift takes about 9 frames.
		transform.position = Vector3.MoveTowards(transform.position, transform.position + finalPosition, 40 * Time.deltaTime);
		finalPosition = Vector3.MoveTowards(finalPosition, Vector3.zero, 40 * Time.deltaTime);
	}
	
	private void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if(hit.collider.gameObject.tag == "Zombie")
		{
			// While rolling, kicking, or in Sprinter or Invincible in either slot, the zombie
			// collider becomes a trigger. The controller then passes through it, and
			// OnTriggerEnter knocks the zombie away.
			if(playerAnimation ==PlayerAnimations.Roll || mainScript.playerState == PlayerState.Sprinter || mainScript.playerStateTwo == PlayerState.Sprinter 
				|| mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible || playerAnimation == PlayerAnimations.Kick)
			{
				hit.collider.isTrigger = true;
			}
			else if(zombieChase.isZombieVisible)
			{
				mainScript.gameState = GameState.GameOver;
				playerAnimation = PlayerAnimations.DeadTwo;
			}
			else
			{
				playerAnimation = PlayerAnimations.Hit;
				StartCoroutine(ResetAnimation(_character.animation[_animationClip[5].name].clip.length -.5f));
				zombieChase.MoveZombie();
				hit.collider.isTrigger = true;
			}
		}
		// An "LCollider" hit ends the game whatever power-up is active.
		if(hit.collider.gameObject.tag == "LCollider")
		{
			mainScript.gameState = GameState.GameOver;
			playerAnimation = PlayerAnimations.DeadOne;
			shiftPoint = true;

			
			// PlayerPrefs.GetInt returns 0 for a missing key, so the first hit stores 1.
			PlayerPrefs.SetInt("Turn", PlayerPrefs.GetInt("Turn") + 1);
			
			// Only the first state slot is checked here. The sprint and shield visuals are
			// switched off and the character is shown again.
			if(mainScript.playerState == PlayerState.Sprinter || mainScript.playerState == PlayerState.Invincible)
			{
				shieldPowerGO.active = false;
				tornedo.SetActiveRecursively(false);
				_character.gameObject.SetActiveRecursively(true);
			}
		}
		if(hit.collider.gameObject.tag == "Obstacles")
		{
			
			if(mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible 
				|| mainScript.playerState == PlayerState.Sprinter || mainScript.playerStateTwo == PlayerState.Sprinter)
			{
				// Under Invincible or Sprinter, the obstacle's parent object is disabled instead
				// of hurting the player.
				hit.collider.transform.parent.gameObject.SetActiveRecursively(false);
			}
			else if(zombieChase.isZombieVisible)
			{
				mainScript.gameState = GameState.GameOver;
				playerAnimation = PlayerAnimations.DeadTwo;
				blobShadow.active = false;
				// The logged event is chosen by the obstacle parent's name. Any name other than
				// the two listed is logged as a stone.
				if(hit.transform.parent.name == "Drum")
				{	
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle hit by Drum",false);
				}
				else if(hit.transform.parent.name == "BarricadeSmall_1")
				{
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle hit by small Barricade",false);
				}
				else 
				{
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle hit by stone",false);
				}
				}
			else
			{
				playerAnimation = PlayerAnimations.Hit;
				StartCoroutine(ResetAnimation(_character.animation[_animationClip[5].name].clip.length - .5f));
				zombieChase.MoveZombie();
				hit.collider.isTrigger = true;
			}
		}

		// Any controller hit during a jump, including landing, ends the Jump state, so the run
		// clip resumes.
		if(playerAnimation == PlayerAnimations.Jump && isJumping)
		{
			playerAnimation = PlayerAnimations.None;
			isJumping = false;
		}
	}

	/// <summary>
	/// Waits half a second, then hides the given object and records one LukaHit on the score
	/// manager.
	/// </summary>
	private IEnumerator DeactivateLukaGO(GameObject _lukaGO)
	{
		yield return new WaitForSeconds(.5f);
		_lukaGO.SetActiveRecursively(false);
		scoreManager.LukaHit (1);
	}
	GameObject magnetDummy;
	Transform pointGO;
	bool shiftPoint;
	GameObject shieldPowerGO;
	GameObject blobShadow;
	AudioManager audioMngr;
	/// <summary>
	/// When set, the next grounded frame in UseCharacterControllerAccel jumps, and then this flag
	/// is cleared.
	/// </summary>
	bool lukaHitOnTop = false;
	/// <summary>
	/// True between entering and leaving a "Turn" trigger.
	/// </summary>
	public bool isTurnStarted = false;
	public bool isTurnStartedR;
	void OnTriggerExit(Collider col)
	{
		if(col.tag == "Turn")
		{
			isTurnStarted = false; 
		}
	}
	void OnCollisionEnter(Collision _collider)
	{

	}
	void OnTriggerEnter (Collider _collider)
	{
		if(_collider.gameObject.tag == "Zombie")
		{
			if(playerAnimation ==PlayerAnimations.Roll || mainScript.playerState == PlayerState.Sprinter || mainScript.playerStateTwo == PlayerState.Sprinter
				|| mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible || playerAnimation == PlayerAnimations.Kick)
			{
				// The push is eight parts forward to one part up along the zombie's axes. It needs
				// a Rigidbody on the zombie, and each knock-back awards 15 coins.
				Vector3 dir = (_collider.transform.up + _collider.transform.forward*8f).normalized;
				Vector3 torqueAxis = _collider.transform.right;
				_collider.rigidbody.AddForce(dir*10000);
				_collider.rigidbody.AddTorque(torqueAxis*500);
				scoreManager.CoinsCollected(15);	
				scoreManager.LukaHit(1);
			}
		}
		if(_collider.tag == "Turn")
		{
			isTurnStarted = true;
		}
		// Corner triggers are handled only when a left swipe armed isTurn, or under Invincible or
		// Sprinter. Those two states take corners without a swipe.
		if(isTurn || mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible 
			|| mainScript.playerStateTwo == PlayerState.Sprinter || mainScript.playerState == PlayerState.Sprinter)
		{
			// Each lane has its own trigger pair. Turn?1 stores the trigger as the rotation target
			// and its sibling Lane?2 as the position target. Turn?2 snaps the position (keeping
			// height) and rotation, then clears all turn flags.
			if(playerLane == 0)
			{
				if(_collider.tag == "Turn01")
				{
					target = _collider.gameObject;
					nextTarget = _collider.transform.parent.FindChild("Lane02").gameObject;
					turn0[1] = true;
				}
				if(_collider.tag == "Turn02")
				{
					transform.position = new Vector3(_collider.transform.position.x, transform.position.y, _collider.transform.position.z);
					transform.rotation = _collider.transform.rotation;
					// this.collider.transform is the player's own transform, so movement continues
					// along the new facing.
					moveDirection = this.collider.transform.forward * speed;
					gravity = 100;
					isTurn = false;
					turn0[1] = false;
					turn1[1] = false;
					turn2[1] = false;
					startTurn = false;
				}
			}

			if(playerLane == 1)
			{
				if(_collider.tag == "Turn11")
				{
					target = _collider.gameObject;
					nextTarget = _collider.transform.parent.FindChild("Lane12").gameObject;
					turn1[1] = true;
				}
				if(_collider.tag == "Turn12")
				{
					transform.position = new Vector3(_collider.transform.position.x, transform.position.y, _collider.transform.position.z);
					transform.rotation = _collider.transform.rotation;
					moveDirection = this.collider.transform.forward * speed;
					gravity = 100;
					isTurn = false;
					turn0[1] = false;
					turn1[1] = false;
					turn2[1] = false;
					startTurn = false;

				}
			}

			if(playerLane == 2)
			{
				if(_collider.tag == "Turn21")
				{
					target = _collider.gameObject;
					nextTarget = _collider.transform.parent.FindChild("Lane22").gameObject;
					turn2[1] = true;
				}
				if(_collider.tag == "Turn22")
				{
					
					transform.position = new Vector3(_collider.transform.position.x, transform.position.y, _collider.transform.position.z);
					transform.rotation = _collider.transform.rotation;
					moveDirection = this.collider.transform.forward * speed;
					gravity = 100;
					isTurn = false;
					turn0[1] = false;
					turn1[1] = false;
					turn2[1] = false;
					startTurn = false;
				}
			}
		}
		
		if(_collider.gameObject.tag == "Multiplier")
		{
			// A pickup is taken only if either state slot is None. Otherwise it stays in the
			// world.
			if(mainScript.playerState == PlayerState.None || mainScript.playerStateTwo == PlayerState.None)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.DoubleScorer);
				audioMngr.PowerUpSound();
			}
		}
		if(_collider.gameObject.tag == "CoinDouble")
		{
			if(mainScript.playerState == PlayerState.None || mainScript.playerStateTwo == PlayerState.None)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.CoinDoubler);
				audioMngr.PowerUpSound();
			}
		}
		if(_collider.gameObject.tag == "Magnet")
		{
			if(mainScript.playerState == PlayerState.None || mainScript.playerStateTwo == PlayerState.None)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Magnetron);
				magnetDummy.active = true;
				audioMngr.PowerUpSound();
			}
		}
		if(_collider.gameObject.tag == "Sprinter")
		{
			if(mainScript.playerState == PlayerState.None || mainScript.playerStateTwo == PlayerState.None)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Sprinter);
				shieldObj.SetActiveRecursively(false);
				// UseCharacterControllerAccel reads playerSpeed on the next frame. The sprint then
				// lasts 7 + 3 × level seconds, for example 13 s at level 2.
				mainScript.playerSpeed = 70;
				audioMngr.PowerUpSound();
				tornedo.SetActiveRecursively(true);
				_character.gameObject.SetActiveRecursively(false);
				Invoke("ActivateCharacter",7 + _store.GetSprintTimeLevel() * 3);
			}
		}
		if(_collider.gameObject.tag == "Shield")
		{
			if(mainScript.playerState == PlayerState.None || mainScript.playerStateTwo == PlayerState.None)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Invincible);
				boostObj.SetActiveRecursively(false);
				shieldPowerGO.GetComponent<PowerViewScript>().ChangeTexture(0);
				shieldPowerGO.active = true;
				audioMngr.PowerUpSound();
				// Uses the same duration formula as the sprint, based on the shield level.
				Invoke("ActivateCharacterShield",7 + _store.GetShieldTimeLevel() * 3);
			
			}
		}
		// Plain coins only play a sound here. "CoinPat" objects are also deactivated.
		if(_collider.gameObject.tag == "Coins")
		{
			audioMngr.CollectCoinSound();
		}
		if(_collider.gameObject.tag == "CoinPat")
		{
			_collider.gameObject.active = false;
			audioMngr.CollectCoinSound();
		}
		// Passing through these obstacle triggers adds to the score manager's counters.
		if(_collider.gameObject.tag == "JumpObs")
		{
			scoreManager.BarricadeJump(1);
		}
		if(_collider.gameObject.tag == "RollObs")
		{
			scoreManager.LargeBarricadeRoll(1);
		}
	}

   /// <summary>
   /// Runs every frame while the game is running. None and any value not listed here play nothing.
   /// </summary>
   void ManageAnimations()
   {
	   if (playerAnimation == PlayerAnimations.Run)
	   {
		   PlayRunAnimation();
	   }else if (playerAnimation == PlayerAnimations.Jump)
	   {
		   PlayJumpAnimation();
	   }else if (playerAnimation == PlayerAnimations.Roll)
	   {
		   PlayRollAnimation();
	   }else if(playerAnimation == PlayerAnimations.DeadOne)
	   {
		   PlayDeathAnimation();
	   }else if(playerAnimation == PlayerAnimations.DeadTwo)
	   {
		   PlayDeathAnimationTwo();
	   }else if(playerAnimation == PlayerAnimations.Hit)
	   {
		   PlayHitAnimation();
	   }else if(playerAnimation == PlayerAnimations.LeftStep)
	   {
		   PlayStepLeftAnimation();
	   }else if(playerAnimation == PlayerAnimations.RightStep)
	   {
		   PlayStepRightAnimation ();
	   }else if (playerAnimation == PlayerAnimations.Kick)
	   {
		   PlayKickAnimation();
	   }
   }

   /// <summary>
   /// Called once from Start. ClampForever on the jump and step clips holds their last frame until
   /// another clip replaces it. The kick speed of 0.5 matches the doubled reset delay used in
   /// MovementBySwipe.
   /// </summary>
   void InitializeAnimationSpeeds()
   {
	   // Both jump clips, 1 and 2, get the jump speed and clamp wrap mode.
	   _character.animation[_animationClip[1].name].speed = jumpAnimSpeed;
	   _character.animation[_animationClip[1].name].wrapMode = WrapMode.ClampForever;
	   _character.animation[_animationClip[2].name].speed = jumpAnimSpeed;
	   _character.animation[_animationClip[2].name].wrapMode = WrapMode.ClampForever;
	   _character.animation[_animationClip[4].name].speed = rollAnimSpeed;
	   _character.animation[_animationClip[4].name].wrapMode = WrapMode.Once;
	   _character.animation[_animationClip[0].name].speed = runAnimSpeed;
	   _character.animation[_animationClip[0].name].wrapMode = WrapMode.Loop;
	   _character.animation[_animationClip[6].name].speed = runAnimSpeed;
	   _character.animation[_animationClip[6].name].wrapMode = WrapMode.Once;
	   _character.animation[_animationClip[7].name].speed = runAnimSpeed;
	   _character.animation[_animationClip[7].name].wrapMode = WrapMode.Once;
	   _character.animation[_animationClip[5].name].speed = hitAnimSpeed;
	   _character.animation[_animationClip[5].name].wrapMode = WrapMode.Once;
	   _character.animation[_animationClip[8].name].speed = stepAnimSpeed;
	   _character.animation[_animationClip[8].name].wrapMode = WrapMode.ClampForever;
	   _character.animation[_animationClip[9].name].speed = stepAnimSpeed;
	   _character.animation[_animationClip[9].name].wrapMode = WrapMode.ClampForever;
	   _character.animation[_animationClip[10].name].speed = 0.5f;
	   _character.animation[_animationClip[10].name].wrapMode = WrapMode.Once;
   }

   void PlayJumpAnimation()
   {
	   // jumpAnimIdx was set to 1 or 2 when the jump began.
	   _character.animation.Play(_animationClip[jumpAnimIdx].name);
   }

   void PlayRollAnimation()
   {
	   _character.animation.CrossFade(_animationClip[4].name);
   }

   void PlayRunAnimation()
   {
	   _character.animation.CrossFade(_animationClip[0].name); 
   }

   void PlayDeathAnimation()
   {
	   // StopAll ensures no other clip keeps blending into the death pose.
	   _character.animation.Play(_animationClip[6].name,PlayMode.StopAll);
   }
   
   void PlayDeathAnimationTwo()
   {
	   _character.animation.Play(_animationClip[7].name,PlayMode.StopAll);
   }

   void PlayHitAnimation()
   {
	   _character.animation.Play(_animationClip[5].name);
   }

   void PlayStepRightAnimation()
   {
	   _character.animation.Play(_animationClip[8].name);
   }

   void PlayStepLeftAnimation()
   {
	   _character.animation.Play(_animationClip[9].name);
   }

   void PlayKickAnimation()
   {
	   _character.animation.Play(_animationClip[10].name);
   }

	/// <summary>
	/// Invoked when the sprint ends. It swaps the tornedo object back to the character model and
	/// then blinks it.
	/// </summary>
	void ActivateCharacter()
	{
		tornedo.SetActiveRecursively(false);
		_character.gameObject.SetActiveRecursively(true);
		
		StartCoroutine(blinkEffect());
	}
	/// <summary>
	/// Invoked when the shield ends. It hides the shield visual and blinks the character.
	/// </summary>
	void ActivateCharacterShield()
	{
		shieldPowerGO.active = false;
		StartCoroutine(blinkEffect());
	}
	/// <summary>
	/// Flickers the character for 2 s: 10 cycles of 0.1 s visible and 0.1 s transparent. It then
	/// restores the character's own material, kept since SelectCharacter, so the skin ends up as it
	/// was before even when two blinks overlap.
	/// </summary>
	IEnumerator blinkEffect()
	{
		if(charSelect == 0 || charSelect == 1)
		{
			Shader charShader = _character.FindChild("low_poly3").gameObject.renderer.material.shader;
			for(int i = 0; i < 10; i++)
			{
				_character.FindChild("low_poly3").gameObject.renderer.material =  charMaterial;
				yield return new WaitForSeconds(.1f);
				_character.FindChild("low_poly3").gameObject.renderer.material =  transparentMat;
				yield return new WaitForSeconds(.1f);
			}
			_character.FindChild("low_poly3").gameObject.renderer.material.shader = charShader;
			_character.FindChild("low_poly3").gameObject.renderer.material =  charMaterial;
		}
		else
		{
			// This branch mirrors the one above for the "girl" mesh, the same child
			// SelectCharacter took charMaterial from.
			Shader charShader = _character.FindChild("girl").gameObject.renderer.material.shader;
			for(int i = 0; i < 10; i++)
			{
				_character.FindChild("girl").gameObject.renderer.material =  charMaterial;
				yield return new WaitForSeconds(.1f);
				_character.FindChild("girl").gameObject.renderer.material =  transparentMat;
				yield return new WaitForSeconds(.1f);
			}
			_character.FindChild("girl").gameObject.renderer.material.shader = charShader;
			_character.FindChild("girl").gameObject.renderer.material =  charMaterial;
		}
	}
}
