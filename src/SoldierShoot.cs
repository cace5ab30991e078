using System;
using UnityEngine;

/// <summary>
/// The soldier's shot: the active ammunition and the shot meter, which fills in meterTime seconds once
/// started.
/// </summary>
public class SoldierShoot : MonoBehaviour {
	public Ammunition.AmmunitionType activeAmmunition;
	public float meterTime = 1f;
	public float meter;
	private bool meterDrawing;

	public void StartMeterDrawing(){
		meter = 0;
		meterDrawing = true;
		Debug.Log("Shot meter started, ammunition " + activeAmmunition);
	}

	void Update(){
		if(meterDrawing){
			meter = Math.Min(1f, meter + Time.deltaTime / meterTime);
		}
	}
}
