using UnityEngine;

public class Box_Move_Z_Fast : MonoBehaviour {

	
	public float movmentSpeed = 1; //current speed
	public float minMove = 0.75f; //min speed
	public float maxMove = 3; //Max speed
	public CharacterController player; //the player's character controller
	int movePos; //direction the box moves at
	
	void Awake () {
		// The integer Random.Range leaves out its upper bound, so this is 0 or 1. A 0 starts the
		// box moving the negative way.
		movePos = Random.Range (0, 2); //range of appearing direction
	}
	
	// Use this for initialization
	void Start () {
		// The float Random.Range gives a speed from 0.75 to 3 before the sign is chosen, so the
		// speed is never zero.
		movmentSpeed = Random.Range(minMove,maxMove); //random speed
		if (movePos == 0) {
			movmentSpeed *= -1; //reverses direction	
		}
	}
	void OnCollisionEnter (Collision collision ) {
		movmentSpeed*=-1; //reverses direction
	}
	// Update is called once per frame
	void Update () {
		//Z direction movment if player is moving or in the air
		if (Input.GetAxis ("Horizontal") != 0 || Input.GetAxis ("Vertical") != 0 || !player.isGrounded){
			transform.Translate (0,0,movmentSpeed * Time.deltaTime); //movement + speed
		}
		
	}
}
