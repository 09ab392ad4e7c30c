using UnityEngine;

public class Stamina_7 : MonoBehaviour {
	float posX, posY, posZ; //checkpoint position
	public Bar staminaBar; //the stamina bar
	public Globals globals; //holds the saved checkpoint
	bool spanPlayer; //checkpoint used to initially position the player
	
	// Use this for initialization
	void Start () {
		spanPlayer = false; //checkpoint is not used to initially position the player
		posX = transform.position.x; //current checkpoint position x
		// The height is fixed, not read from the checkpoint.
		posY = -0.8f; //current checkpoint position y
		posZ = transform.position.z; //current checkpoint position z
	}
	
	
	void OnTriggerStay (Collider coll){
		// The checkpoint and flag are only set while stamina is below full. At 0.15 per second, an
		// empty bar refills in about 6.7 seconds.
		if(staminaBar.barDisplay < 1 ){
			staminaBar.barDisplay += 0.15f * Time.deltaTime; //stamina refill
			globals.checkPoint.x = posX; //new checkpoint position x
			globals.checkPoint.y = posY; //new checkpoint position y
			globals.checkPoint.z = posZ; //new checkpoint position z
			staminaBar.onCheckpiont = 7;
		}
		
		
	}
	void OnTriggerExit (Collider coll){
		staminaBar.onCheckpiont = 0;
	}
	// Update is called once per frame
	void Update () {
	}
}
