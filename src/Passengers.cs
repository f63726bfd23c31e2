/*
 * Walks a passenger toward its target once the shared walk flag is set, then removes it. The
 * passenger marked isLastPassenger also shows the close-door button when it arrives.
 */
using UnityEngine;

public class Passengers : MonoBehaviour {

    DoorOpen myDoor;
    public Transform target;
    public float personMoveSpeed;
    public static  bool canPersonWalk;
    public bool isLastPassenger;
    // Use this for initialization
    void Start()
    {
        // Every passenger's Start clears the shared static flag, so walking waits until
        // DoorFunctions.OpenDoor sets it again.
        canPersonWalk = false;
        myDoor = GameObject.FindGameObjectWithTag("ForPick").GetComponent<DoorOpen>();
    }
    // Update is called once per frame
    void Update()
    {
        if (canPersonWalk == true)
        {
            transform.LookAt(target.position);
            GetComponent<Animation>().Play("walk");
            transform.position = Vector3.MoveTowards(transform.position, target.position, personMoveSpeed * Time.deltaTime);
            // The arrival distance is drawn again each frame between 0.4 and 1, so the exact
            // stopping point varies.
            if (Vector3.Distance(transform.position, target.position) < Random.Range(0.4f, 1))
            {

                GetComponent<Animation>().Play("Idle");

                // Destroy takes effect at the end of the frame, so the isLastPassenger check below
                // still runs this frame.
                Destroy(gameObject);

                if (isLastPassenger)
                {
                    myDoor.ShowCloseButton();
                }
            }
        }
    }
}
