using UnityEngine;

public class Bar : MonoBehaviour {
	
/// <summary>
/// Ranges from 1 (full) down to 0 (empty); it scales the filled width, so 0.5 fills 77.5 of the
/// default 155 pixels.
/// </summary>
public float barDisplay; //current progress
	public Vector2 pos = new Vector2(25,25); //the position of the GUI on the screen
	public Vector2 size = new Vector2(155,25); //the size of the GUI
	private float checkPoint;
	public int onCheckpiont; //checkpoint flag, set by the checkpoint the player stands on
	public Texture2D image; //the crosshair
	public CharacterController player; //the player's character controller
	public GameObject Play; //the player
	public Globals globals; //holds the saved checkpoint





	void Start(){
		checkPoint = 0;
		barDisplay = 1;


	}
void OnGUI(){
//checkpoint text
		if(onCheckpiont != 0){
			GUI.BeginGroup (new Rect (Screen.width / 2 - size.x / 2, pos.y, size.x, size.y));
			GUI.Box (new Rect (0,0, size.x,size.y),"Checkpoint");
			
			
			
			GUI.EndGroup ();
		}
		//crosshair
		GUI.DrawTexture(new Rect(Screen.width/2 - image.width/2, Screen.height/2 - image.height/2, image.width, image.height), image);
		//draw the background (frame) of the bar
		GUI.BeginGroup (new Rect (pos.x, pos.y,size.x,size.y));
		GUI.Box (new Rect (0,0, size.x,size.y),"Stamina");
		
		//draw the filled-in part of the bar
		GUI.BeginGroup (new Rect (0,0,size.x * barDisplay  ,size .y));
		GUI.Box (new Rect (0,0, size.x,size.y),"Stamina");

		//end both groups
		GUI.EndGroup ();
		GUI.EndGroup ();



	}
	void Update() {
//decrease the stamina bar + reset player position when stamina bar = 0
		if (Input.GetAxis ("Horizontal") != 0 || Input.GetAxis ("Vertical") != 0 || !player.isGrounded ){
		
		// A drain of 0.03 per second empties a full bar after about 33 seconds of moving or
		// falling.
		barDisplay -= 0.03f * Time.deltaTime;
		}
	// When empty, the player returns to the saved checkpoint and the bar refills.
	if(barDisplay <= 0) {
			Play.transform.position = globals.checkPoint;
			barDisplay = 1;
		}
	}
}
