/*
 * Fades a white overlay plane from opaque to transparent, then destroys its own object.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour {
	
	public Transform plane;
	public float speed = 1f;
	private float alpha = 1;
	
	void Start () {
		alpha = 1f;
	}
	
	public static float expIn(float time, float start, float delta, float duration) 
	{	
		return delta * Mathf.Pow(2, 10 * (time/duration - 1)) + start;
	}
	
	void Update () {
		plane.transform.renderer.material.color = new Color(1,1,1,alpha);
		// Alpha drops by deltaTime/speed, so with speed 2 it reaches zero after about 2 seconds.
		alpha -= Time.deltaTime * (1/speed);
		if(alpha < 0) 
		{
			alpha = 0;
			Destroy(gameObject.transform.gameObject);
		}
	}
}
