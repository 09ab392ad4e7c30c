using UnityEngine;

public class Reset_Lvl : MonoBehaviour {

	public GameObject Play; //the player
	public Globals globals; //holds the saved checkpoint
	public Player playScript; //the player's script

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter (Collider coll){
		Play.transform.position = globals.checkPoint; //reset player position to last checkpoint
		// Without this, the player would keep the speed of the fall after being moved.
		playScript.vertivalVelocity = 0; //reset gravityl
	}

	// Update is called once per frame
	void Update () {
	
	}
}
