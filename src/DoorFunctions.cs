/*
 * Acts on the bus that a bus stop hands over. OpenDoor plays the door animation, lets Passengers
 * walk and hides the open button. CloseDoor reverses the animation, restores the bus physics, car
 * canvas and main camera, and hides the close button. SetMyBus must run before either call, since
 * both use bus.
 */
using UnityEngine;

public class DoorFunctions : MonoBehaviour {

    GameObject bus;
    DoorOpen myDoor;
    public GameObject personCamera;
    // Use this for initialization
    void Start ()
    {
       myDoor = GameObject.FindGameObjectWithTag("ForPick").GetComponent<DoorOpen>();
	}
    public void SetMyBus(GameObject myBus)
    {
        bus = myBus;
    }
    public void OpenDoor()
    {
        bus.GetComponent<Animator>().SetBool("Door Open",true);
        // Static flag read by every Passengers instance in Update, so all waiting passengers start
        // walking together.
        Passengers.canPersonWalk = true;
        myDoor.HideOpenButton();
    }
    public void CloseDoor()
    {
        bus.GetComponent<Animator>().SetBool("Door Open", false);
        bus.GetComponent<Rigidbody>().isKinematic = false;
        GameObject.FindGameObjectWithTag("CarCanvas").GetComponent<Canvas>().enabled = true;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = true;
        personCamera.SetActive(false);
        myDoor.HideCloseButton();
    }
}
