// Stand-in for the car-physics asset's controller: only the speed that the game reads, in km/h,
// measured each frame from how far the object it sits on moved; 0 while time stands still.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public static float mySpeed;
    Vector3 lastPosition;

    void Start()
    {
        lastPosition = transform.position;
    }

    void Update()
    {
        mySpeed = Time.deltaTime > 0 ? Vector3.Distance(transform.position, lastPosition) / Time.deltaTime * 3.6f : 0;
        lastPosition = transform.position;
    }
}
