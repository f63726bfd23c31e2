/*
 * Walks a spawned passenger toward the OutHere point at 1.2 units per second once the shared
 * static canPersonWalk is set. On arrival it idles, reports success a second later and stops
 * updating.
 */
using UnityEngine;

public class PassengersOut : MonoBehaviour {

	Transform des;
	
	public static bool canPersonWalk;
	
	void Start()
	{
		des=GameObject.FindGameObjectWithTag("OutHere").transform;
	}
	
	void Update()
	{
		if(canPersonWalk)
		{
			transform.LookAt(des.position);
			transform.position=Vector3.MoveTowards(transform.position,des.position,Time.deltaTime*1.2f);
			
			if(Vector3.Distance(transform.position,des.position)<Random.Range(0.4f,1f))
			{
				GetComponent<Animation>().Play("Idle");
				Invoke("Method",1);
				this.enabled=false;
			}
		}
	}
	private void Method()
	{
        GameObject.FindGameObjectWithTag("UICanvas").GetComponent<UIScript>().Dia_Success();
    }
}
