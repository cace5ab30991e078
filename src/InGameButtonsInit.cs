using UnityEngine;

public class InGameButtonsInit : MonoBehaviour {
	public GameObject buttons;
	// Use this for initialization

	void Start () {
		// The button prefab is spawned at the origin, keeping the prefab's own rotation.
		Instantiate(buttons, Vector3.zero, buttons.transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
