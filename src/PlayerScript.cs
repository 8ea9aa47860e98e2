using UnityEngine;

/// <summary>
/// Runs look, walk, gravity, head-bob and the pause menu in one Update, taking no walk or look input
/// while paused.
/// </summary>
public class PlayerScript : MonoBehaviour {
	
	//Headswivel amount when strafing
	public float headSwivelAmount = 1f;
	//Gravity acceleration
	public float gravity = 9.8f;
	
	//Smooth out camera motions
	//Variables to track where the camera has been and where it's going
	public float xLookSpeed = 60f;
	public float yLookSpeed = 60f;
	public float lookSensitivity = .5f;
	//To prevent from "Exorcist" level head twisting
	public float maxYLook = 80f;
	//Prevent jerky motion, smaller the value (can hit 0), the less it looks behind time
	public float lookSmooth = .2f;
	public float swivelSmooth = .1f;
	
	//Headbob amount
	public float headbobAmout = 0.2f;
	//headbob antena amount
	public float headbobAntenaAmount = 0.1f;
	//How fast headbob happens
	public float headbobSpeed = 1f;
	//Turn off headbob when not on ground
	public float trackOnGround = 0.3f;
	
	//Antena Movement
	public float xAntenaMovement = .5f;
	public float yAntenaMovement = .5f;
	
	//Jaw Movement
	public float xJawMovement = .5f;
	public float yJawMovement = .5f;
	

	//Foward Walk speed
	public float forwardWalkSpeed = 5f;
	//Sideways speed
	public float sideWalkSpeed = 1f;
	//Movement smooth
	public float walkSmooth = 1f;
	
	//Transforms moved by this script
	public Transform playerCamera;
	public Transform headSwivel;
	public Transform antenaTransform;
	public Transform jawTransform;
	
	
	private CharacterController controller;
	private float fov;
	
	//Smooth out rotation
	private float currentSwivel;
	//Track swivel velocity
	private float swivelV;
	
	private float currentXLook;
	private float currentYLook;
	//Track angle velocity
	private float lookXV;
	private float lookYV;
	
	private Vector3 horizontalMovement;
	private Vector3 targetHorizontalMovement;
	//Track direction Velocity
	private Vector3 movementV;
	private float verticalSpeed;
	//Where in head bob the player is
	private float currentHeadbob;
	
	private float targetXLook;
	private float targetYLook;
	
	
	private bool pause = false;
	
	// Use this for initialization
	void Start () {
		//Get component from gameobject (Does nothing unless attached to gameObject)
		controller = this.gameObject.GetComponent<CharacterController>();
		
		//Sets local fov variable for pause menu change
		fov = playerCamera.camera.fieldOfView;
		
		//Sets volume to default of 0.75
		AudioListener.volume = 0.75f;
	}
	
	// Update is called once per frame
	void Update () {
		
		//For the pause menu. Unlock mouse and stop applying mvt when in menu
		if(Input.GetButtonDown("Pause"))
			pause = !pause;
		
		// Cursor lock is set every frame, so the menu only needs the pause flag.
		if(pause)
			Screen.lockCursor = false;
		else
			Screen.lockCursor = true;
		
		
		//Head Swivel smooth rotation
		currentSwivel = Mathf.SmoothDamp(currentSwivel, lookXV * headSwivelAmount, ref swivelV, swivelSmooth);
		// Swivel follows lookXV, the look smoothing velocity from the previous frame, so the head
		// leans while turning and settles when turning stops.
		headSwivel.localRotation = Quaternion.Euler(0f, currentSwivel, 0f);
		
		//Movement Volume based on horizontal movement
		this.audio.volume = Mathf.InverseLerp(0f, forwardWalkSpeed, horizontalMovement.magnitude);
		
		
		//Horizontal, none in the menu
		targetHorizontalMovement = pause ? Vector3.zero : new Vector3(Mathf.Clamp(Input.GetAxis("Horizontal"), -1, 1) * sideWalkSpeed, 0f, Mathf.Clamp(Input.GetAxis("Vertical"), -1, 1) * forwardWalkSpeed);

		//Smooth walking, progressively ramp up/down instead of instant motion
		horizontalMovement = Vector3.SmoothDamp(horizontalMovement, targetHorizontalMovement, ref movementV, walkSmooth);
		
		//When the player is on the ground, reset timer!
		if(controller.isGrounded)
			trackOnGround = 0.3f;
		// The 0.3 second grace keeps the bob going over small bumps; the inspector value is
		// overwritten on the first grounded frame.
		trackOnGround-=Time.deltaTime;
		// Bob phase grows with walking speed: at 5 units/s and headbobSpeed 1, Sin completes a
		// cycle about every 1.26 s.
		if(trackOnGround >= 0)
			currentHeadbob += horizontalMovement.magnitude*Time.deltaTime*headbobSpeed;
		//Head bob
		playerCamera.localPosition = new Vector3(0f, Mathf.Sin(currentHeadbob) * headbobAmout, 0f);
		
		
		//Smooth Camera motion
		//Track where we've been looking in x and y axis, not in the menu
		if(!pause)
			targetXLook += Input.GetAxis("Mouse X") * xLookSpeed * lookSensitivity;
		// Multiplied by -1 so moving the mouse up tilts the camera up, since positive X rotation
		// pitches down.
		if(!pause)
			targetYLook += Input.GetAxis("Mouse Y") * yLookSpeed * lookSensitivity * -1;
		
		//Target Rotation for Y, so y doesn't exceed looking straight up or down
		targetYLook = Mathf.Clamp(targetYLook, -maxYLook, maxYLook);
		
		//Smoothly ramp player towards target angle
		currentXLook = Mathf.SmoothDamp(currentXLook, targetXLook, ref lookXV, lookSmooth);
		//Smooth vertical movement, so antena stays at root
		currentYLook = Mathf.SmoothDamp(currentYLook, targetYLook, ref lookYV, swivelSmooth);
		//Look left and right, which means rotating the player object on the Up vector or the Y axis
		transform.rotation = Quaternion.Euler(0f, currentXLook, 0f);
		
		//Look up and down
		playerCamera.localRotation = Quaternion.Euler(currentYLook, 0f, 0f);
		
		//Antena Movement
		antenaTransform.localPosition = new Vector3(lookXV * xAntenaMovement * .001f, lookYV * yAntenaMovement*.001f + -Mathf.Sin(currentHeadbob) * headbobAntenaAmount , 0f);
		
		//Mouth Movement
		jawTransform.localPosition = new Vector3(lookXV * xJawMovement * .001f,  lookYV * yJawMovement *.001f , 0f);
				
		// Gravity builds up each frame while airborne and is replaced below when grounded.
		verticalSpeed -= gravity * Time.deltaTime;
		
		//Ground is at 0, reset vertical speed or slighty less than 0 so it stays on the ground
		if(controller.isGrounded)
			verticalSpeed = -0.1f;
		
		//Move the ant forward, considering the orientation taking gravity into account
		controller.Move((this.transform.rotation * 
			(new Vector3(horizontalMovement.x, verticalSpeed, horizontalMovement.z)) * Time.deltaTime));
		
		//Change the fov based on the local variable changed in pause menu, allowing user to dynamic change fov
		playerCamera.camera.fieldOfView = fov;
	}
	
	void OnGUI ()
	{	
		
		if(pause)
		{
			//Audio Volume Slider with Label
			GUI.Label(new Rect(Screen.width * 0.5f - 75f, Screen.height * 0.5f - 100f, 150f, 25f), "Audio Volume");
			// The slider writes straight to the global listener volume; the walking sound volume
			// is separate and set in Update.
			AudioListener.volume = GUI.HorizontalSlider(new Rect(Screen.width * 0.5f - 100f, Screen.height * 0.5f - 60f, 200f, 25f), AudioListener.volume, 0f, 1f);
			
			
			//fov Slider with label
			GUI.Label(new Rect(Screen.width * 0.5f - 25f, Screen.height * 0.5f - 50f, 50f, 25f), "FOV");
			// Stored in fov and applied in Update, which also keeps the sky camera's field of view
			// in step.
			fov = GUI.HorizontalSlider(new Rect(Screen.width * 0.5f - 100f, Screen.height * 0.5f - 10f, 200f, 25f), fov, 60f, 170f);
			
			//Look Sensitivity Slider with label
			GUI.Label(new Rect(Screen.width * 0.5f - 75f, Screen.height * 0.5f + 20f, 150f, 25f), "Look Sensitivity");
			lookSensitivity = GUI.HorizontalSlider(new Rect(Screen.width * 0.5f - 100f, Screen.height * 0.5f + 60f, 200f, 25f), lookSensitivity, 0.01f, 5f);
			
			//Quit Button
			if(GUI.Button(new Rect(Screen.width * 0.5f - 75f, Screen.height * 0.5f + 100f, 150f, 25f), "Quit"))
				Application.Quit();
			
			//Credit Labels
			GUI.Label(new Rect(Screen.width * 0.5f - 150f, Screen.height * 0.5f + 180f, 300f, 25f), "Indie Game Development Tutorial Channel:");
			if(GUI.Button(new Rect(Screen.width * 0.5f - 100f, Screen.height * 0.5f + 210f, 200f, 25f), "youtube.com/SampleTutorials"))
				Application.OpenURL("https://www.youtube.com/user/SampleTutorials");
		}
	}
}
