/*
 * Runs a vehicle selection screen that shows one entry of Vehicles at a time and lets the player
 * spend a PlayerPrefs "TotalScore" to unlock vehicles 1 to 4. Start unlocks vehicle 0 and shows
 * only it. Update then polls PlayerPrefs every frame to refresh the score label, the unlock/play
 * buttons and the price for the current index. The next and previous buttons wrap around the
 * array. The selected index is stored under "Vehicle" before the next scene is loaded by build
 * index, and unlocks persist as "UnlockVehicle" plus the index set to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour {

    public GameObject[] Vehicles;

    /// <summary>
    /// Index into Vehicles of the vehicle on show; it also forms the "UnlockVehicle" key checked in
    /// Update and Unlock.
    /// </summary>
    private int vehicleCounter;

    public GameObject loading;

    public Text myScore;

    public GameObject unLockBtn;

    public GameObject playButton;

    public Text price;

    void Awake ()
    {
        
    }

    void Start () {
        Time.timeScale = 1;
        loading.SetActive(false);
        vehicleCounter = 0;
        // Writing 1 on every Start keeps vehicle 0 playable even when PlayerPrefs is empty.
        PlayerPrefs.SetInt("UnlockVehicle" + vehicleCounter, 1);
        // Resets the stored selection to 0 each time the screen opens, replacing any earlier
        // choice.
        PlayerPrefs.SetInt("Vehicle", vehicleCounter);
        


        foreach (GameObject vehicle in Vehicles)
        {
            vehicle.SetActive(false);
        }
        vehicleCounter = 0;
        
        // Throws if Vehicles is empty.
        Vehicles[vehicleCounter].SetActive(true);
    }
    void Update()
    {

        myScore.text = PlayerPrefs.GetInt("TotalScore").ToString();


        // Indices 0 to 4 are hard-coded, and the prices shown here must match the amounts deducted
        // in Unlock; any index of 5 or more only logs a warning and leaves the buttons as they
        // were.
        if (vehicleCounter == 0)
        {
            if (PlayerPrefs.GetInt("UnlockVehicle" + vehicleCounter) == 1)
            {
                unLockBtn.SetActive(false);
                playButton.SetActive(true);
            }
            else
            {
                unLockBtn.SetActive(true);
                playButton.SetActive(false);
            }
            // Unlike the other cases, the price label for vehicle 0 stays visible and reads "Free"
            // whether or not the vehicle is unlocked.
            price.gameObject.SetActive(true);
            price.text = "Free";
        }
        else if (vehicleCounter == 1)
        {
            if (PlayerPrefs.GetInt("UnlockVehicle" + vehicleCounter) == 1)
            {
                unLockBtn.SetActive(false);
                playButton.SetActive(true);
                price.gameObject.SetActive(false);
            }
            else
            {
                unLockBtn.SetActive(true);
                playButton.SetActive(false);
                price.gameObject.SetActive(true);
            }
           
            price.text = "$   1000";
        }

        else if (vehicleCounter == 2)
        {
            if (PlayerPrefs.GetInt("UnlockVehicle" + vehicleCounter) == 1)
            {
                unLockBtn.SetActive(false);
                playButton.SetActive(true);
                price.gameObject.SetActive(false);
            }
            else
            {
                unLockBtn.SetActive(true);
                playButton.SetActive(false);
                price.gameObject.SetActive(true);
            }
            price.text = "$   1500";
        }
        else if (vehicleCounter == 3)
        {
            if (PlayerPrefs.GetInt("UnlockVehicle" + vehicleCounter) == 1)
            {
                unLockBtn.SetActive(false);
                playButton.SetActive(true);
                price.gameObject.SetActive(false);
            }
            else
            {
                price.gameObject.SetActive(true);
                unLockBtn.SetActive(true);
                playButton.SetActive(false);
            }

           
            price.text = "$   2000";
        }

        else if (vehicleCounter == 4)
        {
            if (PlayerPrefs.GetInt("UnlockVehicle" + vehicleCounter) == 1)
            {
                unLockBtn.SetActive(false);
                playButton.SetActive(true);
                price.gameObject.SetActive(false);
            }
            else
            {
                unLockBtn.SetActive(true);
                playButton.SetActive(false);
                price.gameObject.SetActive(true);
            }
         
          
            price.text = "$   2500";
        }
        else
        {
            Debug.LogWarning("Modify Script For Use of Sliders");
        }


    }

    public void NextButton()
    {
        vehicleCounter = vehicleCounter + 1;

        // Wraps forward: with 5 vehicles, index 4 plus 1 gives 5, which is at least 5, so the
        // index becomes 0.
        if (vehicleCounter >= Vehicles.Length)
        {
            vehicleCounter = 0;
        }

        HideAll(vehicleCounter);
        Vehicles[vehicleCounter].SetActive(true);
        // This key is separate from "Vehicle", which HideAll also updates.
        PlayerPrefs.SetInt("ActiveVehicle", vehicleCounter);
    }

    public void PreviousButton()
    {
        vehicleCounter = vehicleCounter - 1;

        if (vehicleCounter < 0)
        {
            // Wraps backward: from index 0 the index becomes the last one, for example 4 with 5
            // vehicles.
            vehicleCounter = Vehicles.Length - 1;
        }

        HideAll(vehicleCounter);

        Vehicles[vehicleCounter].SetActive(true);
        PlayerPrefs.SetInt("ActiveVehicle", vehicleCounter);
    }

    /// <summary>
    /// Deactivates every vehicle except index i and also stores vehicleCounter under "Vehicle", so
    /// callers must update vehicleCounter before calling.
    /// </summary>
    void HideAll(int i)
    {
        PlayerPrefs.SetInt("Vehicle", vehicleCounter);
        for (int j = 0; j < Vehicles.Length; j++)
        {
            if (j != i)
            {
                Vehicles[j].SetActive(false);
            }
           
        }
    }

    public void SelectVehicle()
    {
        
        // LoadScene returns to this method, so the lines below still store the choice and show the
        // loading object.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        PlayerPrefs.SetInt("Vehicle", vehicleCounter);
        Vehicles[vehicleCounter].SetActive(false);
        loading.SetActive(true);
    }
    public void BtnBack()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
        loading.SetActive(true);
    }

    public void Unlock()
    {

        // Vehicle 0 has no case here. If the score is too low, nothing changes; for example, a
        // score of 1200 at index 1 leaves 200 and sets UnlockVehicle1 to 1.
        if (vehicleCounter == 1)
        {
            if (PlayerPrefs.GetInt("TotalScore") >= 1000)
            {
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") - 1000);
                PlayerPrefs.SetInt("UnlockVehicle" + vehicleCounter, 1);
            }
        }

        else if (vehicleCounter == 2)
        {
            if (PlayerPrefs.GetInt("TotalScore") >= 1500)
            {
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") - 1500);
                PlayerPrefs.SetInt("UnlockVehicle" + vehicleCounter, 1);
            }
        }
        else if (vehicleCounter == 3)
        {
            if (PlayerPrefs.GetInt("TotalScore") >= 2000)
            {
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") - 2000);
                PlayerPrefs.SetInt("UnlockVehicle" + vehicleCounter, 1);
            }
        }

        else if (vehicleCounter == 4)
        {
            if (PlayerPrefs.GetInt("TotalScore") >= 2500)
            {
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") - 2500);
                PlayerPrefs.SetInt("UnlockVehicle" + vehicleCounter, 1);
            }
        }
    }

}
