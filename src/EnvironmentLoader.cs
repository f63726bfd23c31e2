/*
 * Spawns the environment prefab at its own stored position and rotation on Awake.
 */
using UnityEngine;

public class EnvironmentLoader : MonoBehaviour {

    public GameObject environment;

    public void Awake()
    {
        Instantiate(environment, environment.transform.position,environment.transform.rotation);
    }

}
