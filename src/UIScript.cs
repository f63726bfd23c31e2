/*
 * Holds the gameplay dialog state in three static flags and Time.timeScale. Start freezes time
 * behind the objective panel until BtnOk starts the game. Success, failure and pause each act only
 * while the game is started, not paused and not over, so at most one end dialog opens per run.
 * Success also saves level progress and score to PlayerPrefs. The navigation buttons show the
 * loading screen and load scenes by name or by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIScript : MonoBehaviour
{

    public GameObject objective;

    public GameObject dia_pause;
    public GameObject dia_success;
    public GameObject dia_failed;
    public GameObject loading;
    public GameObject btn_pause;
    /// <summary>
    /// Static so other scripts can read them; Start resets them because statics keep their values
    /// across scene loads.
    /// </summary>
    public static bool isGameStart;
    public static bool isGameOver;
    public static bool isGamePuased;
    public int score;
    bool controlCheck;
    public Image arrowButton;
    public Sprite left;
    public Sprite right;
    Vector3 hidePosition;
    void Start()
    {
        loading.SetActive(false);
        Time.timeScale = 0;
        isGamePuased = false;
        isGameOver = false;
        isGameStart = false;


        objective.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Dia_Success()
    {
        GameObject.FindWithTag("UICanvas").GetComponent<AudioSource>().enabled = false;
        // Stores progress as the build index minus 3; finishing build index 5 saves 2 unless a
        // higher value is already saved. LevelSelection reads this key to unlock buttons, and the
        // save runs even when the dialog guard below blocks.
        if (PlayerPrefs.GetInt("LockLevels") < SceneManager.GetActiveScene().buildIndex - 3)
        {
            PlayerPrefs.SetInt("LockLevels", SceneManager.GetActiveScene().buildIndex - 3);
        }

        if (!isGamePuased && !isGameOver && isGameStart)
        {
            Time.timeScale = 0;
            dia_success.SetActive(true);
            isGameOver = true;

            // Inside the guard, so the score is added once per run.
            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
        }
    }
    public void Dia_Failed()
    {
        GameObject.FindWithTag("UICanvas").GetComponent<AudioSource>().enabled = false;

        // PetrolMonitoring calls this every frame once the fuel is empty; isGameOver makes only
        // the first call open the dialog.
        if (!isGamePuased && !isGameOver && isGameStart)
        {
            Time.timeScale = 0;
            isGameOver = true;
            dia_failed.SetActive(true);
        }
    }
    public void Dia_Paused()
    {
        if (!isGamePuased && !isGameOver && isGameStart)
        {
            isGamePuased = true;
            Time.timeScale = 0;
            dia_pause.SetActive(true);
        }
    }
    public void Btn_MainMenu()
    {
        loading.SetActive(true);
        SceneManager.LoadScene("Main Menu");
    }
    public void Btn_Paused()
    {
        Dia_Paused();
    }
    public void Btn_Restart()
    {
        loading.SetActive(true);
        Time.timeScale = 1;
        // Reloads the level being played.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void Btn_Resume()
    {
        GameObject.FindWithTag("UICanvas").GetComponent<AudioSource>().enabled = true;
        // Clearing the pause flag lets the guarded dialog methods work again.
        isGamePuased = false;
        Time.timeScale = 1;
        dia_pause.SetActive(false);
    }
    public void Btn_Garage()
    {
        loading.SetActive(true);
        Time.timeScale = 1;
        // Btn_Levels and Btn_Next both load build index 3, and this button loads index 2.
        SceneManager.LoadScene(2);
    }
    public void Btn_Levels()
    {
        loading.SetActive(true);
        Time.timeScale = 1;
        SceneManager.LoadScene(3);
    }
    public void Btn_Next()
    {
        loading.SetActive(true);
        Time.timeScale = 1;
        SceneManager.LoadScene(3);
    }
    public void BtnOk()
    {
        Time.timeScale = 1;
        objective.SetActive(false);
        // Until this runs, the guarded success, failure and pause dialogs do nothing.
        isGameStart = true;

    }
    public void BtnLevels()
    {
        loading.SetActive(true);
        SceneManager.LoadScene("LevelSelection");
    }
    public void ChangeControlls()
    {
        // Flips between the left and right arrow sprites; OnTouch, OnTilt and OnSteer all call
        // this, so two presses of any of them restore the starting sprite.
        controlCheck = !controlCheck;
        if (controlCheck)
        {
            arrowButton.sprite = left;
        }
        else
        {
            arrowButton.sprite = right;
        }
    }

    public void OnTouch()
    {
        ChangeControlls();
    }
    public void OnTilt()
    {
        ChangeControlls();
    }
    public void OnSteer()
    {
        ChangeControlls();
    }
}
