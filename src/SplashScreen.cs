/*
 * Waits time seconds, then loads the next scene in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {

    public int time;
	// Use this for initialization
	void Start () {
        Invoke("Method", time);
	}
    void Method()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
    }
}
