using UnityEngine;

public class CombinedSocialButton : MonoBehaviour {
	public float showAngle = 15;
	public float showTime = 4.0f;
	public float fastTurnTime = 0.3f;
	private float rotateCounter;
	private Quaternion startRot;
	private int changeCount = 0;
	private bool showState = true;
	// Use this for initialization
	void Start () {
		// Starts at -showAngle so the slow sweep crosses the front and ends at +showAngle.
		transform.Rotate(-showAngle * Vector3.up);
		startRot = transform.localRotation;
		
		rotateCounter = showTime;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(showState){
			// Slow phase: 2*showAngle degrees over showTime, e.g. 30 degrees in 4 s.
			transform.Rotate(2*showAngle * Vector3.up * Time.deltaTime/showTime);
		}else{
			// Fast phase: 180-2*showAngle degrees over fastTurnTime, e.g. 150 degrees in 0.3 s;
			// slow plus fast make a half turn.
			transform.Rotate((180-2*showAngle) * Vector3.up * Time.deltaTime/fastTurnTime);
		}
		rotateCounter -= Time.deltaTime;
		
		if(rotateCounter < 0)
		{
			showState = !showState;
			if(showState)
			{
				changeCount++;
				//after two full turns, adjust rotation to account for inaccuracies due to rounding errors
				//in float computations
				if(changeCount > 1){
					transform.localRotation = startRot;
					changeCount = 0;
				}
				rotateCounter = showTime;
			}else{
				rotateCounter = fastTurnTime;
			}
		}
	}
}
