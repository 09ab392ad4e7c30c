using UnityEngine;

public class Player : MonoBehaviour {
	void Start(){

		sound = GetComponent<AudioSource>(); //gets the source of sound
		characterController = GetComponent<CharacterController>(); //character controller
		Screen.lockCursor=true; //lock the cursor
		Screen.showCursor=false; //hide the cursor
	
}


//public variables = can be adjusted in the inspector
public float movmentSpeed = 5; //movment speed
public float mouseSens=2; //Sensitivity speed

public float upDownRange=45; // limits camera movment
private float verticalRotation=0; //rotation of the player camera
public float jumpSpeed=5; //jump speed
 bool playerIsGrounded=true; //player grounded bool
AudioSource sound; //source of sound
CharacterController characterController; //character controller
public float vertivalVelocity; //vertical speed
public AudioClip sjump; //jump sound


	
	// Update is called once per frame
	void Update () {
//player grounded check
		if(characterController.isGrounded){
			playerIsGrounded=true;
		}
		else{
			playerIsGrounded=false;
		}

//camera rotation with mouse
		float rotLeftRight = Input.GetAxis ("Mouse X") * mouseSens;
		transform.Rotate (0, rotLeftRight, 0);

		verticalRotation -= Input.GetAxis ("Mouse Y") * mouseSens;
		// Keeps the camera pitch within 45 degrees up or down by default, so the view cannot flip
		// over.
		verticalRotation = Mathf.Clamp (verticalRotation, -upDownRange, upDownRange);
		Camera.main.transform.localRotation = Quaternion.Euler (verticalRotation, 0, 0);

//movement
		float forwardSpeed = Input.GetAxis ("Vertical") * movmentSpeed;
		float sideSpeed = Input.GetAxis ("Horizontal") * movmentSpeed;
		
		// Gravity builds up every frame, even on the ground. At -9.81 and 60 fps this subtracts
		// about 0.16 per frame.
		vertivalVelocity += Physics.gravity.y * Time.deltaTime;

//jumping
		
		if(characterController.isGrounded && Input.GetButtonDown ("Jump")){
			// A jump replaces the built-up downward speed. At 5 against 9.81 the jump peaks after
			// about 0.5 seconds.
			vertivalVelocity = jumpSpeed;
			sound.PlayOneShot(sjump); //jump sound
		}
		Vector3 speed = new Vector3(sideSpeed,vertivalVelocity,forwardSpeed);

		// Turns the input to match the player's facing, so forward follows the look direction.
		speed = transform.rotation * speed;
		
//apply movement
		characterController.Move (speed * Time.deltaTime);

	}
//Lock cursor in game
		void OnMouseDown(){
			Screen.lockCursor = true;
		}




}
