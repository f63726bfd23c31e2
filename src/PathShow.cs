/*
 * Draws editor gizmo lines joining child transforms in hierarchy order, as a preview of a path.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {

    public Transform[] AllPaths;
    public Color Cgizmoz;

    void OnDrawGizmos()
    {
        AllPaths = transform.GetComponentsInChildren<Transform>();

        for (int i = 0; i < AllPaths.Length; i++)
        {
            // Index 0 is this object itself, so starting lines at index 2 leaves out the root.
            if (i > 1  && transform != AllPaths[i])
            {
                Gizmos.DrawLine(AllPaths[i - 1].position, AllPaths[i].position);
            }
        }

    }

}
