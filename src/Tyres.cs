/*
 * Spins this object by the move angles each frame while the root's CharterScript reports
 * canTyreRotate.
 */
using UnityEngine;

public class Tyres : MonoBehaviour
{
    public Vector3 move;
    public CharterScript checkTyres;
    void Start()
    {
        checkTyres = transform.root.GetComponent<CharterScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if(checkTyres.canTyreRotate)
        transform.Rotate(move);
    }
}
