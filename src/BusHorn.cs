/*
 * Plays the horn clip at full volume through this object's AudioSource when Horn is called.
 */
using UnityEngine;

public class BusHorn : MonoBehaviour {
	private AudioSource audio;
	public AudioClip horn;

	void Start () {
		audio = GetComponent<AudioSource>();
	}
	
	void Update () {
		
	}

	/// <summary>
	/// Needs Start to have run first, since audio is only set there.
	/// </summary>
	public void Horn(){
		audio.PlayOneShot(horn, 1.0f);
	}
}
