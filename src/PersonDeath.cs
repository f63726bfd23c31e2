/*
 * Kills a pedestrian when the player's vehicle touches it. It plays the death animation and a
 * scream at volume scale 5, then disables its CharterScript and box collider so this happens only
 * once.
 */
using UnityEngine;

public class PersonDeath : MonoBehaviour {

	private Animator anim;
	private AudioSource audio;
	public AudioClip deathScream;
	void Start () {
	
		anim=GetComponent<Animator>();
		audio=GetComponent<AudioSource>();

	}



	void Update () {
	}

	void OnTriggerEnter(Collider other)
	{
	    	if(other.transform.root.tag=="Player")
		{
		   anim.SetBool("Death",true);
		   audio.PlayOneShot(deathScream,5.0f);
		   GetComponent<CharterScript>().enabled=false;
		   transform.GetComponent<BoxCollider>().enabled=false;
		}
	}

}
