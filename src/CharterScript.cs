using UnityEngine;

/// <summary>
/// Walks a pedestrian, or drives a traffic car, round the waypoints of a path: the child transforms
/// of a PathShow, in order.
/// </summary>
public class CharterScript : MonoBehaviour {

    public PathShow path;
    public float speed;
    // Tyres spin the wheels while this is true.
    public bool canTyreRotate;
    private int point;

    void Update () {
        Transform waypoint = path.transform.GetChild(point);
        transform.LookAt(waypoint.position);
        transform.position = Vector3.MoveTowards(transform.position, waypoint.position, speed * Time.deltaTime);
        // Paused time moves nothing, so the wheels stand still too.
        canTyreRotate = speed * Time.deltaTime > 0;
        if (Vector3.Distance(transform.position, waypoint.position) == 0)
        {
            // After the last waypoint it goes round again.
            point = (point + 1) % path.transform.childCount;
        }
    }
}
