/*
 * Door button handlers for the bus set by SetMyBus, which DropScript calls on trigger entry, so
 * that call must come before OpenDoor or CloseDoor. Opening sets the Door Open animator flag and
 * lets passengers walk; closing reports success 2 seconds later.
 */
using UnityEngine;

public class PersonDropFunctions : MonoBehaviour {

	private GameObject bus;
	private PersonDropDoorOpen myDoor;

	public GameObject personCamera;
	void Start()
	{
		myDoor=GameObject.FindGameObjectWithTag("ForDrop").GetComponent<PersonDropDoorOpen>();
		// The flag is static, so it is cleared here each time the scene starts.
		PassengersOut.canPersonWalk=false;
	}

	public void SetMyBus(GameObject myBus)
	{
		bus=myBus;
	}

	public void OpenDoor()
	{
		bus.GetComponent<Animator>().SetBool("Door Open", true);
		PassengersOut.canPersonWalk=true;
		myDoor.HideOpenButton();
	}

	public void CloseDoor()
	{
		bus.GetComponent<Animator>().SetBool("Door Open", false);
        Invoke("Method", 2f);

    }
    private void Method()
    {
        GameObject.FindGameObjectWithTag("UICanvas").GetComponent<UIScript>().Dia_Success();
    }

}
