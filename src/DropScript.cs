/*
 * Runs the passenger drop-off. While the player's bus stays in this trigger, a parking slider
 * counts down. When it falls below 1, the bus is snapped to parkTransform and frozen, the driving
 * canvas and main camera switch off, the person camera and door-open button appear, and passengers
 * spawn one at a time. On entry the trigger also hands the bus to PersonDropFunctions, so its door
 * buttons can animate it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DropScript : MonoBehaviour {

	public PassengersOut[] passengers;

	public GameObject parkSliderGOB;
    public Slider parkSlider;
	public int decreasingSpeed;
	public Transform parkTransform;
	public int winTime=4;

	private PersonDropDoorOpen myDoor;
	private bool check;
	private Transform des;
	private GameObject player;
	public GameObject personCamera;

	private PersonDropFunctions doorFunctionality;

	void Start()
	{
		myDoor=GameObject.FindGameObjectWithTag("ForDrop").GetComponent<PersonDropDoorOpen>();
		doorFunctionality=GameObject.FindGameObjectWithTag("ForDrop").GetComponent<PersonDropFunctions>();
		check=false;
		player=GameObject.FindGameObjectWithTag("Player");
		des=GameObject.FindGameObjectWithTag ("OutFromHere").transform;
	}

	void Update()
	{
		if(parkSlider.value<1 && !check)
		{
			parkSliderGOB.SetActive(false);
			// Resetting the slider and disabling this trigger keep the countdown from firing again
			// on later frames.
			parkSlider.value=100;
			GetComponent<BoxCollider>().enabled=false;

			player.transform.position=parkTransform.position;
			player.transform.rotation=parkTransform.localRotation;
			player.GetComponent<Rigidbody>().isKinematic=true;
            GameObject.FindGameObjectWithTag("CarCanvas").GetComponent<Canvas>().enabled=false;

			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled=false;

            personCamera.SetActive(true);
            myDoor.ShowOpenButton();

            StartCoroutine(SpawnPass());
        }
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.root.tag=="Player")
		{
			doorFunctionality.SetMyBus(other.transform.root.gameObject);
			parkSliderGOB.SetActive(true);
        }
	}	
	
    void OnTriggerStay(Collider other)
	{
		if(other.transform.root.tag=="Player")
		{
			// With decreasingSpeed 25, the slider goes from 100 to below 1 in about 4 seconds.
			parkSlider.value-= Time.deltaTime*decreasingSpeed;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.transform.root.tag=="Player")
		{
			parkSliderGOB.SetActive(false);
			parkSlider.value=100;
		}
	}
	private void Method()
	{
        Invoke("Win", winTime);
    }

    private void Win()
    {
        GameObject.FindGameObjectWithTag("UICanvas").GetComponent<UIScript>().Dia_Success();
    }
	
	IEnumerator SpawnPass()
	{
		// Each passenger waits 2 seconds before spawning, so three passengers appear at 2, 4 and 6
		// seconds at the OutFromHere point.
		foreach(PassengersOut po in passengers)
		{
			yield return new WaitForSeconds(2f);
			Instantiate(po.gameObject,des.position,des.rotation);
		}
	}
}
