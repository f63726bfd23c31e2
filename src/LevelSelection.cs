/*
 * Drives the level selection screen. Awake unlocks buttons up to the saved progress, and LoadLevel
 * loads a level only if the vehicle saved in PlayerPrefs suits it. AdsMethod, called at start and
 * on back, rotates through three ad networks using a static counter that keeps its value across
 * scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ChartboostSDK;
using UnityEngine.Advertisements;
using UnityEngine.iOS;

public class LevelSelection : MonoBehaviour
{
    public GameObject messageBox4and9;
    public GameObject messageBox4and9except;
    public Text myTextFor4and9;
    public Text myTextFor4and9except;

    int unlockLevels;
    public GameObject[] Buttons;
    public Sprite Empty;
    public GameObject loading;
    public static int adsCounter;

    void Awake()
    {
        // LockLevels is capped at 10 and the loop below is inclusive; a saved value of 3 unlocks
        // buttons 0 to 3, and a capped value needs at least 11 entries in Buttons.
        unlockLevels = PlayerPrefs.GetInt("LockLevels");
        if (unlockLevels > 10)
        {
            unlockLevels = 10;
        }
        Debug.Log(unlockLevels);
        for (int i = 0; i <= unlockLevels; i++)
        {
            // Child 1 of each button gets the Empty sprite and the button becomes clickable.
            Buttons[i].transform.GetChild(1).GetComponent<Image>().sprite= Empty;
            Buttons[i].GetComponent<Button>().interactable = true;
        }
    }
    void Start()
    {
        AdsMethod();
    }
    public void LoadLevel(int level)
    {
        Debug.Log(level);
        Debug.Log(PlayerPrefs.GetInt("Vehicle"));
        // Levels 7 and 12 require vehicle 2, and every other level refuses vehicle 2; for example,
        // vehicle 2 with level 5 shows the second message instead of loading.
        if (level == 7 || level == 12)
        {
            if (PlayerPrefs.GetInt("Vehicle") == 2)
            {
                SceneManager.LoadScene(level);
                loading.SetActive(true);
            }
            else
            {
                messageBox4and9.SetActive(true);
                myTextFor4and9.text = "Get the School Bus";
                Invoke("Method", 3);
            }
        }
        else if (PlayerPrefs.GetInt("Vehicle") != 2)
        {
            SceneManager.LoadScene(level);
            loading.SetActive(true);
        }
        else
        {
            messageBox4and9except.SetActive(true);
            myTextFor4and9except.text = "Get the bus other than school bus";
            Invoke("Method2", 3);
        }
    }
    public void BckBtn()
    {
        AdsMethod();
        // Goes to the scene just before this one in build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1); 
        loading.SetActive(true);
    }
    /// <summary>
    /// adsCounter cycles 0, 1, 2, 0: an AdMob interstitial, then a Unity Ads video, then a
    /// Chartboost interstitial. The counter moves on even when that network has nothing ready, so
    /// that turn is skipped rather than retried.
    /// </summary>
    void AdsMethod()
    {
        if (adsCounter == 0)
        {
            adsCounter = 1;
            if (AdmobAds.instanse.IsInterstitialAvailable())
            {
                AdmobAds.instanse.ShowInterstitial();
            }
        }
        else if (adsCounter == 1)
        {
            adsCounter = 2;
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
        else if (adsCounter == 2)
        {
            adsCounter = 0;
            if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                Chartboost.showInterstitial(CBLocation.Default); }
        }
        }
    void Method()
    {
        messageBox4and9.SetActive(false);
    }
    void Method2()
    {
        messageBox4and9except.SetActive(false);
    }
}
