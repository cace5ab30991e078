/*
 * Lets an in-game button start ammunition aiming: a one-finger drag on it selects the button's
 * ammo type and starts the shooting meter.
 */
using UnityEngine;


public class InGameButtonSpecialDrag : MonoBehaviour {

	private SoldierShoot soldierShoot; 
	public Ammunition.AmmunitionType ammoType;
	
	private void MyDelegate (ref POINTER_INFO ptr) {

		// Drags made while two or more fingers touch the screen are ignored.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG && Input.touchCount == 1){
			soldierShoot.activeAmmunition = ammoType;
			soldierShoot.StartMeterDrawing();
		}
	}	
	
	void Start() {
		IUIObject uio = (IUIObject) GetComponent(typeof(IUIObject));
		uio.AddInputDelegate(MyDelegate);

		GameObject features = GameObject.FindGameObjectWithTag("Features");
		if(features != null){
			soldierShoot = features.GetComponent("SoldierShoot") as SoldierShoot;
		}

	}

	void OnDestroy() {	
		IUIObject uio = (IUIObject) GetComponent(typeof(IUIObject));
		uio.RemoveInputDelegate(MyDelegate);
	}
}
