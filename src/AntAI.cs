using UnityEngine;

/// <summary>
/// Wanders by turning one way for a random time, then the other, while always moving forward and
/// down through its CharacterController.
/// </summary>
public class AntAI : MonoBehaviour {
	
	public float rotateSpeed = 25f;
	public float moveSpeed = 10f;
	public float turnRandomTime = 3f;
	//Parent object that orients the ant with the terrain
	public Transform antRotateParent;
	
	//Where the ant chooses to turn
	private float trackTillTurn;
	//["X"] True = right side False = left side
	private bool rotatePositive;
	//To make the ant actually move, we need the character controller!
	private CharacterController controller;
	
	// Use this for initialization
	void Start () {
		//Set the character controller to the attached object from the inspector (no need to add it to the script before it runs)
		controller = this.gameObject.GetComponent<CharacterController>();
		//Make the ant rotate in a random direct at the start
		this.transform.Rotate(new Vector3(0f, Random.value * 360f, 0f));
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Turn the ant either left or right, time depends on frame rate.
		if(rotatePositive)
			this.transform.Rotate(new Vector3(0f, rotateSpeed * Time.deltaTime, 0f));
		else
			this.transform.Rotate(new Vector3(0f, -rotateSpeed * Time.deltaTime, 0f));
		
		//Keep track of the time until the turn has to occur.
		trackTillTurn -= Time.deltaTime;
		// Starts at zero, so the first frame picks a random interval; a turnRandomTime of zero
		// flips direction every frame.
		if(trackTillTurn <= 0)
		{
			//Time to reset the turn timer and choose a new side to turn to.
			trackTillTurn = Random.value * turnRandomTime;
			// Alternating sides means the ant zigzags instead of circling.
			rotatePositive = !rotatePositive;
		}
		
		//Move the ant forward, considering the orientation taking gravity into account
		controller.Move((this.transform.rotation * new Vector3(0f, -35f * Time.deltaTime, moveSpeed * Time.deltaTime)));
	}
	
	/// <summary>
	/// Fires on every controller contact, including walls, so the body tilts to whatever surface
	/// was hit last.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		//Set the rotation of the parent object to orient with the terrain
		antRotateParent.up = hit.normal;
		
		//Get the parent object space vector to look forward to the terrain
		antRotateParent.LookAt(antRotateParent.position + antRotateParent.TransformDirection(-this.transform.forward), hit.normal);
	}
}
