/*
 * Shows and hides the door open and close buttons for the drop-off. Only in the scene named
 * Level01 does each Show method also display a hint message, which Method or Method2 hides 3
 * seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PersonDropDoorOpen : MonoBehaviour {

	public GameObject openDoor,closeDoor,messageBoxDoorOpen,messageBoxDoorClose;
	public Text myTextForDoorOpen,myTextForDoorClose;
	
	private string sceneName;
	void Start()
	{
		// Cached once in Start; the Show methods compare it to decide whether to show hints.
		sceneName=SceneManager.GetActiveScene().name;
	}

	public void ShowOpenButton()
	{
		openDoor.SetActive(true);
		
		if(sceneName=="Level01")
		{
			messageBoxDoorOpen.SetActive(true);
			myTextForDoorOpen.text="Click on door button to open the door and unload the passenger";
			Invoke("Method",3);
		}
	}
	
	public void HideOpenButton()
	{
		openDoor.SetActive(false);
	}
	
	public void ShowCloseButton()
	{
		closeDoor.SetActive(true);
		if(sceneName=="Level01")
		{
			messageBoxDoorClose.SetActive(true);
			myTextForDoorClose.text="Click on door button to close the door";
			Invoke("Method2",3);
		}
	}
	public void HideCloseButton()
	{
		closeDoor.SetActive(false);
	}

	private void Method()
	{
		messageBoxDoorOpen.SetActive(false);
	}
	private void Method2()
	{
		messageBoxDoorClose.SetActive(false);
	}

}
