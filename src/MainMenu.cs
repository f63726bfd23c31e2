/*
 * Main menu buttons. Start keeps the screen awake and shows the AdMob banner, and the buttons load
 * the next scene, the level list or the garage, open store pages or quit, playing the click sound
 * for most actions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour
{

    private AudioSource audio;
    public GameObject loading;
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        loading.SetActive(false);
        audio = GetComponent<AudioSource>();
        // Needs AdmobAds.instanse to be set before this Start runs.
        AdmobAds.instanse.ShowBanner();
    }
    public void Play()
    {
        loading.SetActive(true);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        audio.Play();
    }
    public void Btn_Levels()
    {
        loading.SetActive(true);
        // Resets timeScale, which keeps its value across scene loads and is left at 0 by paused or
        // finished gameplay.
        Time.timeScale = 1;
        SceneManager.LoadScene("LevelSelection");
    }
    public void Btn_Garage()
    {
        loading.SetActive(true);
        Time.timeScale = 1;
        SceneManager.LoadScene("Vehicle Selection");
    }
    public void More()
    {
        audio.Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games+Studio");
    }
    public void RateUs()
    {
        audio.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tour.bus.coach.driver");
    }
    public void Exit()
    {
        audio.Play();
        Application.Quit();
    }
}
