/*
 * Tests single components in a new scene built by hand, stepping frames of 1/60 s and checking
 * rotations, colors, destruction and ammunition, plus the Unix time helpers.
 */
using System;
using FuseMisc;
using UnityEngine;
using Xunit;

public class ComponentTests
{
	[Fact]
	public void SocialButtonSweepsSlowThenTurnsFastAndResetsAfterTwoCycles()
	{
		Game.NewScene();
		Transform button = new GameObject("SocialButton").AddComponent<CombinedSocialButton>().transform;
		// 240 frames are 4 s; 19 more reach about 165 degrees, and 265 more end near -15, an angle
		// the unwrapped Euler angles allow.
		Game.Frames(240);
		Assert.InRange(button.localRotation.eulerAngles.y, 14.5f, 15.5f);
		Game.Frames(19);
		Assert.InRange(button.localRotation.eulerAngles.y, 164f, 166f);
		Game.Frames(265);
		Assert.InRange(button.localRotation.eulerAngles.y, -15f, -14f);
	}

	[Fact]
	public void FadeFallsFromOpaqueThenGoes()
	{
		Game.NewScene();
		GameObject fade = new GameObject("Fade");
		fade.AddComponent<FadeIn>().plane = fade.transform;
		Renderer renderer = fade.AddComponent<Renderer>();
		Game.Frames(31);
		// 31 frames, about 0.52 s, leave the alpha near one half; after 31 more, Find gives null,
		// which holds whether the object is gone or inactive.
		Assert.InRange(renderer.material.color.a, 0.49f, 0.51f);
		Game.Frames(31);
		Assert.Null(GameObject.Find("Fade"));
		// expIn(2, 0, 1, 2) is exactly 1 and expIn(0, 0, 1, 2) is 1/1024, compared to six decimal
		// places.
		Assert.Equal(1f, FadeIn.expIn(2, 0, 1, 2));
		Assert.Equal(1f / 1024, FadeIn.expIn(0, 0, 1, 2), 6);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TweenComponentMovesItsTarget(bool destroyAfterSetup)
	{
		Game.NewScene();
		Transform logo = new GameObject("Logo").transform;
		HOTweenComponent tweens = new GameObject("Tweens").AddComponent<HOTweenComponent>();
		tweens.destroyAfterSetup = destroyAfterSetup;
		tweens.tweenDatas.Add(new HOTweenManager.HOTweenData { target = logo, propName = "position", endValue = new Vector3(0, 2, 0), duration = 1 });
		Game.Frames(32);
		// 32 frames are about half of the 1 s tween, so y is near half of 2; after 72 frames in
		// all the tween is over and y is exactly 2.
		Assert.InRange(logo.position.y, 0.9f, 1.1f);
		Game.Frames(40);
		Assert.Equal(2f, logo.position.y);
		Assert.Equal(destroyAfterSetup, tweens.gameObject.GetComponent<HOTweenComponent>() == null);
		Assert.Equal(destroyAfterSetup ? 0 : 1, tweens.generatedTweeners == null ? 0 : tweens.generatedTweeners.Count);
	}

	[Theory]
	[InlineData(1, Ammunition.AmmunitionType.Special)]
	[InlineData(2, Ammunition.AmmunitionType.Standard)]
	public void SpawnedSpecialButtonSwitchesAmmunitionOnOneTouchDrags(int touches, Ammunition.AmmunitionType ammunition)
	{
		Game.NewScene();
		GameObject features = new GameObject("Features");
		features.tag = "Features";
		SoldierShoot soldierShoot = features.AddComponent<SoldierShoot>();
		GameObject prefab = new GameObject("SpecialButton");
		// The inactive prefab never runs and never turns up in Find; only its active clone does.
		prefab.SetActive(false);
		prefab.AddComponent<UIButton>();
		prefab.AddComponent<InGameButtonSpecialDrag>().ammoType = Ammunition.AmmunitionType.Special;
		new GameObject("InGameButtons").AddComponent<InGameButtonsInit>().buttons = prefab;
		Game.Frames(1);
		GameObject button = GameObject.Find("SpecialButton(Clone)");
		Game.Frames(1);
		// The touch count holds only during OnInput: one touch switches to Special and leaves the
		// meter at 0.5 after 30 frames, while two touches leave Standard and 0.
		Input.touchCount = touches;
		button.GetComponent<UIButton>().OnInput(new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.DRAG });
		Input.touchCount = 0;
		Game.Frames(30);
		Assert.Equal(ammunition, soldierShoot.activeAmmunition);
		Assert.Equal(touches == 1 ? 0.5f : 0f, soldierShoot.meter, 2);
	}

	[Fact]
	public void UnixTimeConversions()
	{
		DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		// 1.9 s after the epoch gives 1, dropping the fraction.
		Assert.Equal(1, epoch.AddSeconds(1.9).ToUnixTimestamp());
		DateTime time = new DateTime(2026, 12, 13, 18, 30, 5, DateTimeKind.Utc);
		Assert.Equal(time, time.ToUnixTimestamp().ToDateTime());
	}
}
