using UnityEngine;

public class Box_Sound : MonoBehaviour {

	
	public float minPitch=0.75f; //minimum pitch
	public float maxPitch=1.25f; //maximum pitch
	public float minVol=0.5F; //minimum volume
	public float maxVol=1.0F; //maximum volume
	public AudioClip crash; //crash sound
	AudioSource sound; //source of sound
	float vol; //volume of the crash
	
	
	// Use this for initialization
	void Start () {
		sound = GetComponent<AudioSource>(); //gets the source of sound
	}
	
	void OnCollisionEnter(Collision Coll){
		vol=Random.Range(minVol,maxVol); //random sound voulume between min and max
		// Pitch is set on the source itself, so it stays in effect until the next collision sets a
		// new one.
		sound.pitch=Random.Range(minPitch,maxPitch); //random pitch between min and max
		sound.PlayOneShot(crash,vol); //play sound
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
