// The host's part, as Unity's scenes and player loop would play it: the splash scene, then the
// MainMenuNew scene, then one command a line (see README); it prints what the engine logs.
using System;
using GooglePlayGames;
using UnityEngine;

// Each "frames N" command calls EngineLoop.Step N times with this step, so "frames 120" advances
// 120 sixtieths, two seconds in all.
const float frame = 1f / 60;
// The first argument, if given, is the folder for saves and the simulated cloud slots; otherwise
// "data" under the working directory is used.
Application.persistentDataPath = args.Length > 0 ? args[0] : "data";

new GameObject("ZalrizoCallbacks").AddComponent<ZalrizoCallbacks>();
new GameObject("ZalrizoStuff").AddComponent<ZalrizoStuffInit>();
EngineLoop.Step(frame);

Application.LoadLevel("MainMenuNew");
GameObject menu = new GameObject("MainMenu");
menu.AddComponent<MainMenuInit>();
menu.AddComponent<RateChecker>();
menu.AddComponent<EULAButtons>();
new GameObject("SocialButton").AddComponent<CombinedSocialButton>();
GameObject fade = new GameObject("Fade");
// The Renderer added next is what lets "show" print this object's alpha.
fade.AddComponent<FadeIn>().plane = fade.transform;
fade.AddComponent<Renderer>();
GameObject logo = new GameObject("Logo");
HOTweenManager.HOTweenData logoMove = new HOTweenManager.HOTweenData { target = logo.transform, propName = "position", endValue = new Vector3(0, 2, 0), duration = 1 };
new GameObject("Tweens").AddComponent<HOTweenComponent>().tweenDatas.Add(logoMove);
GameObject features = new GameObject("Features");
features.tag = "Features";
features.AddComponent<SoldierShoot>();
GameObject special = new GameObject("SpecialButton");
special.SetActive(false);
special.AddComponent<UIButton>();
special.AddComponent<InGameButtonSpecialDrag>().ammoType = Ammunition.AmmunitionType.Special;
new GameObject("InGameButtons").AddComponent<InGameButtonsInit>().buttons = special;
GameObject rewardVideo = new GameObject("RewardVideo");
GameObject rewardButton = new GameObject("RewardVideoButton");
rewardButton.transform.parent = rewardVideo.transform;
rewardButton.AddComponent<RewardVideoButtonLogic>().textObject = rewardButton.AddComponent<SpriteText>();

string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	// target is null when there is no second word or no object has that name. Tap, drag and show
	// then skip their guarded cases and fall to the "gone" case.
	GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
	try
	{
		switch (words[0])
		{
			// A missing or non-numeric count throws; the catch below prints the error and the loop
			// goes on.
			case "frames": for (int i = int.Parse(words[1]); i > 0; i--) EngineLoop.Step(frame); break;
			// Any answer other than exactly "yes" declines the sign-in.
			case "signin": PlayGamesPlatform.Instance.AnswerSignIn(words[1] == "yes"); break;
			case "age": Terms.answerAgeGate(int.Parse(words[1])); break;
			// Quit runs here before return ends the program, so the Quit after the loop runs only
			// when input ends.
			case "quit": EngineLoop.Quit(); return;
			// A tap without a method name throws on words[2], and the error is printed.
			case "tap" when target != null: target.SendMessage(words[2]); break;
			case "drag" when target != null:
				// touchCount is 1 only during OnInput, so the button's delegates see one finger
				// down.
				Input.touchCount = 1;
				target.GetComponent<UIButton>().OnInput(new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.DRAG });
				Input.touchCount = 0;
				break;
			case "show" when target != null:
				Renderer renderer = target.GetComponent<Renderer>();
				// The invariant culture keeps the decimal point a dot whatever the system locale,
				// for example "alpha 0.50".
				Console.WriteLine(target.name + " active, position " + target.transform.position + ", rotation " + target.transform.rotation.eulerAngles
					+ (renderer == null ? "" : ", alpha " + renderer.material.color.a.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));
				break;
			case "tap": case "drag": case "show": Console.WriteLine(words[1] + " gone"); break;
			default: Console.WriteLine("commands: frames N, tap OBJECT METHOD, drag OBJECT, signin yes|no, age YEARS, show OBJECT, quit"); break;
		}
	}
	catch (Exception e)
	{
		Console.WriteLine("error: " + e.Message);
	}
}
EngineLoop.Quit();
