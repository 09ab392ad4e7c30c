using UnityEngine;

public class Box_Move_X_Fast : MonoBehaviour {
	

	public float movmentSpeed = 1; //current speed
	public float minMove = 0.75f; //min speed
	public float maxMove = 3; //max speed
	public CharacterController Player; //the player's character controller
	int movePos; //direction the box moves at
	void OnCollisionEnter (Collision collision ) {
			movmentSpeed*=-1; //reverses direction	
		}
	void Awake () {
		// The integer Random.Range leaves out its upper bound, so this is 0 or 1. A 0 starts the
		// box moving the negative way.
		movePos = Random.Range (0, 2); //direction the box moves at
	}
	
	
	
	void Start () {
		// The float Random.Range gives a speed from 0.75 to 3 before the sign is chosen.
		movmentSpeed = Random.Range(minMove,maxMove); //random speed
		if (movePos == 0) {
			movmentSpeed *= -1; //reverses direction	
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		//x direction movment if player is moving or in the air
		if (Input.GetAxis ("Horizontal") != 0 || Input.GetAxis ("Vertical") != 0 || !this.Player.isGrounded){
			transform.Translate (movmentSpeed * Time.deltaTime,0,0); //movement + speed
		}
		
	}
}
