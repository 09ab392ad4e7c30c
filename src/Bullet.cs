using UnityEngine;

public class Bullet : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision coll){
		// Removed on its first collision of any kind, so it never bounces.
		Destroy (gameObject); //destroys the bullet when it hits something
	}
}
