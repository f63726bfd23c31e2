/*
 * Lowers a health slider when the bus hits anything other than ground, parking points or
 * passengers, and shows the failure dialog once the slider reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusLife : MonoBehaviour {

	public Slider busLife;
    public int lifeToDeduct;

    /// <summary>
    /// Set on the first hit and cleared by any exit, so overlapping contacts cost lifeToDeduct only
    /// once until something leaves.
    /// </summary>
    private bool check;
    void Start()
    {
        check = false;
    }

	void Update (){
		if (busLife.value <= 0)
		{
            GameObject.FindGameObjectWithTag("UICanvas").GetComponent<UIScript>().Dia_Failed();
            Time.timeScale = 0;
        }
	}

	void OnCollisionEnter(Collision other)
	{
		// Ground is tested on the hit object's own tag and the others on its root's tag, so child
		// colliders of parking points and passengers are also ignored.
		if (other.transform.tag != "Ground" && other.transform.root.tag != "Parking_Point" && other.transform.root.tag != "Passenger" && (!check))
        {
            check = true;
            busLife.value -= lifeToDeduct;
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag != "Ground" && other.transform.root.tag!="Parking_Point" && other.transform.root.tag != "Passenger" && (!check))
        {
            check = true;
            busLife.value -= lifeToDeduct;
        }
    }

    void OnCollisionExit()
    {
        check = false;
    }
    void OnTriggerExit()
    {
        check = false;
    }

  
}
