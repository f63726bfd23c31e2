/*
 * Rocks the object about X. PingPong runs from 0 to newTime and back, so with newTime 2 the angle
 * swings from -maxRotation to +maxRotation.
 */
using UnityEngine;

public class Flipper : MonoBehaviour
{
    public float newTime;
    public float speed = 1.0f;
    public float maxRotation = 30.0f;

    void Update()
    {
        transform.rotation = Quaternion.Euler((maxRotation * (Mathf.PingPong((Time.time * speed), newTime) - 1)), 0.0f, 0.0f);
    }
}
