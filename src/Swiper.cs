/*
 * Turns the cam object around its vertical axis by touch drags, starting from its rotation at
 * start.
 */
using UnityEngine;

public class Swiper : MonoBehaviour {
	private Touch initTouch = new Touch();
	public float rotSpeed = 0.5f;
	public float dir = -1;
	private float rotz;
	private float roty;
	private Vector3 originRot;
	public GameObject cam;
	// Use this for initialization
	void Start () {
		originRot = cam.transform.eulerAngles;
		rotz = originRot.z;
		roty = originRot.y;
	}
	
	void Update () {
		foreach (Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Began){
				initTouch = touch;
			}else if(touch.phase == TouchPhase.Moved){
				// Deltas are measured from where the touch began rather than from the last frame,
				// so holding a drag keeps rotating at a rate set by the drag distance.
				float deltaX = initTouch.position.x - touch.position.x;
				float deltaY = initTouch.position.y - touch.position.y;
				rotz -= deltaY * Time.deltaTime * rotSpeed*dir;
				roty += deltaX * Time.deltaTime * rotSpeed*dir;
				rotz = Mathf.Clamp(rotz,-20,20);
				// Only the yaw is applied; x and z are set to 0, so the clamped rotz has no effect
				// on the camera.
				cam.transform.eulerAngles = new Vector3(0, roty, 0);
			}else if(touch.phase == TouchPhase.Ended){
				initTouch = new Touch();
			}
		}
	}
}
