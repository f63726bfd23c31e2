/*
 * Shows and hides the open-door and close-door buttons used during boarding. In the scene named
 * Level01, each show also pops up a hint message, which Invoke hides again after three seconds
 * through Method or Method2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DoorOpen : MonoBehaviour {

    public GameObject openDoor;
    public GameObject closeDoor;
    string sceneName;
    public GameObject messageBoxDoorOpen;
    public GameObject messageBoxDoorClose;
    public Text myTextForDoorOpen;
    public Text myTextForDoorClose;
	// Use this for initialization
	void Start () {
        // Cached once at start, so the Level01 hint check compares against the scene this object
        // was loaded in.
        sceneName = SceneManager.GetActiveScene().name;
    }
	
    public void ShowOpenButton()
    {
        openDoor.SetActive(true);
        if (sceneName == "Level01")
        {
            messageBoxDoorOpen.SetActive(true);
            myTextForDoorOpen.text = "Click on door button to open the door and load the passenger";
            // Invoke finds the method by its name string, so renaming Method or Method2 would stop
            // the message box from closing, with no compile error.
            Invoke("Method", 3);
        }
    }
    public void HideOpenButton()
    {
        openDoor.SetActive(false);
    }
    public void ShowCloseButton()
    {
        closeDoor.SetActive(true);
        if (sceneName == "Level01")
        {
            messageBoxDoorClose.SetActive(true);
            myTextForDoorClose.text = "Click on door button to close the door";
            Invoke("Method2", 3);
        }
    }
    public void HideCloseButton()
    {
        closeDoor.SetActive(false);
    }
    void Method()
    {
        messageBoxDoorOpen.SetActive(false);
    }
    void Method2()
    {
        messageBoxDoorClose.SetActive(false);
    }
}
