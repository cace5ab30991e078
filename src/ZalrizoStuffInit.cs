/*
 * One-time setup that registers offer and terms callbacks, starts the terms session with the
 * inspector settings, then removes itself.
 */
using UnityEngine;

public class ZalrizoStuffInit : MonoBehaviour {
	public bool preCoppa;
	public Terms.ComplianceLevel compilanceLevel = Terms.ComplianceLevel.AGE_SENSETIVE;
	// Use this for initialization
	void Start () {
		ZalrizoStuff.Awake();
		Terms.initialiseTermsSession(preCoppa, false, compilanceLevel);
		Destroy(this);
	}
}
