using UnityEngine;

public class Box_Rotate : MonoBehaviour {
	
public float movmentSpeed = 20; //speed of rotation
public CharacterController Player; //the player's character controller

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//roatation if player is moving or in the air
		if (Input.GetAxis ("Horizontal") != 0 || Input.GetAxis ("Vertical") != 0 || !this.Player.isGrounded){
			// Turns 20 degrees per second about the Y axis, so a full turn takes 18 seconds.
			transform.Rotate (0,movmentSpeed * Time.deltaTime,0); //rotation + speed
		}
		
	}
}
