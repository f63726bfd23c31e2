/*
 * Runs a bus stop. When the player's bus stays inside this trigger, a countdown slider empties,
 * and the game then switches to passenger boarding. Entering the trigger resets and shows the
 * slider, staying drains it, and leaving hides and resets it. At zero the bus is snapped to
 * busPosition and frozen, and the main camera and car UI are swapped for the passenger camera. The
 * passengers here then start, DoorFunctions is given the bus, and DoorOpen shows the open-door
 * button before the stop removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusStop : MonoBehaviour {

    DoorOpen myDoor;
    DoorFunctions doorFunctionality;
    public GameObject busStopImage;
    public Slider busStop;
    public int busStopValue;
    public GameObject busPosition;
    public GameObject doorOpen;
    GameObject myBus;
    public GameObject personCamera;
    public GameObject nextPoint;
    public GameObject[] passengers;
    // Use this for initialization
    void Start () {
        // Both components are taken from the one object tagged ForPick, which must exist when the
        // stop starts.
        myDoor = GameObject.FindGameObjectWithTag("ForPick").GetComponent<DoorOpen>();
        doorFunctionality = GameObject.FindGameObjectWithTag("ForPick").GetComponent<DoorFunctions>();
    }

    // Update is called once per frame
    void Update () {
		
	}
    
    private void OnTriggerEnter(Collider other)
    {
        // The test uses the root object's tag, so any child collider of the player's bus sets off
        // the stop.
        if(other.transform.root.tag == "Player")
        {
            busStop.value = busStop.maxValue;
            busStopImage.SetActive(true);
            busStop.gameObject.SetActive(true);
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if(other.transform.root.tag == "Player")
        {
            // Drains busStopValue units per second; with a max of 10 and busStopValue 2, the bus
            // must wait 5 seconds.
            busStop.value -= busStopValue * Time.deltaTime;
            if (busStop.value <= 0)
            {
                gameObject.GetComponent<BoxCollider>().enabled = false;
               
                other.transform.root.position = busPosition.transform.position;
                other.transform.root.localRotation = busPosition.transform.localRotation;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = false;
                personCamera.SetActive(true);
                for (int i = 0; i< passengers.Length; i++)
                {
                    passengers[i].GetComponent<Passengers>().enabled = true;
                }
               
                // Kinematic holds the bus still while passengers board; DoorFunctions.CloseDoor
                // turns its physics back on.
                other.transform.root.GetComponent<Rigidbody>().isKinematic = true;
                GameObject.FindGameObjectWithTag("CarCanvas").GetComponent<Canvas>().enabled = false;
                busStopImage.SetActive(false);
                busStop.gameObject.SetActive(false);
                doorFunctionality.SetMyBus(other.transform.root.gameObject);
                myDoor.ShowOpenButton();
                nextPoint.SetActive(true);
                // Removes this stop's whole root object, so each stop fires once; nextPoint,
                // switched on just above, becomes the next target.
                Destroy(transform.root.gameObject);

            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.transform.root.tag == "Player")
        {
            busStop.value = busStop.maxValue;
            busStopImage.SetActive(false);
            busStop.gameObject.SetActive(false);
        }
    }
}
