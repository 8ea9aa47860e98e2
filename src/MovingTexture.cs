using UnityEngine;

public class MovingTexture : MonoBehaviour {
	
	//Default X speed to 1 for tutorial
	public float xSpeed = 1f;
	public float ySpeed;
	//Name of the texture property to move
	public string textureString;
	//Keep track of texture movement to avoid texture out of bounds error
	private float trackX = 0f;
	private float trackY = 0f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The offset keeps growing without wrapping; at xSpeed 1 it reaches 60 after a minute of
		// play.
		trackX += xSpeed * Time.deltaTime; //Add to track X a value of the speed of the back and forth movement of the logs
		trackY += ySpeed * Time.deltaTime;
		// Each call uses the renderer's own material instance, so other objects sharing the
		// material do not scroll.
		this.renderer.material.SetTextureOffset(textureString, new Vector2(trackX, trackY)); //Move the texture with the given info
	}
}
