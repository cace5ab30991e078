// Stand-in for HOTween (the tween kit) and its visual editor's HOTweenManager and
// ABSHOTweenEditorElement: linear tweens of one float or Vector3 field or property each.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		internal static List<Tweener> tweens = new List<Tweener>();

		// Once: a GameObject whose Update advances every live tween.
		public static void Init(bool permanentInstance, bool renameInstanceToCountTweens, bool allowOverwriteManager)
		{
			// The three flags are ignored here. HOTween uses them to keep its instance across
			// scene loads, to rename it with the tween count and to enable its overwrite manager.
			if (GameObject.Find("HOTween") != null) return;
			tweens.Clear();
			new GameObject("HOTween").AddComponent<HOTweenRunner>();
		}
	}

	internal class HOTweenRunner : MonoBehaviour
	{
		void Update()
		{
			foreach (Tweener t in HOTween.tweens.ToArray()) if (!t.Advance(Time.deltaTime)) HOTween.tweens.Remove(t);
		}
	}

	public class Tweener
	{
		internal object target, from, to;
		internal MemberInfo member;
		internal float duration, delay, timeScale, elapsed;

		object Value
		{
			get { return member is FieldInfo ? ((FieldInfo)member).GetValue(target) : ((PropertyInfo)member).GetValue(target); }
			set { if (member is FieldInfo) ((FieldInfo)member).SetValue(target, value); else ((PropertyInfo)member).SetValue(target, value); }
		}

		// False once the tween has ended.
		internal bool Advance(float deltaTime)
		{
			elapsed += deltaTime * timeScale;
			if (elapsed < delay) return true;
			if (from == null) from = Value;
			float t = Math.Min(1, (elapsed - delay) / duration);
			if (to is float) Value = (float)from + ((float)to - (float)from) * t;
			else
			{
				Vector3 a = (Vector3)from, b = (Vector3)to;
				Value = new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
			}
			return t < 1;
		}
	}
}

public static class HOTweenManager
{
	public class HOTweenData
	{
		public object target;
		public string propName;
		public object endValue;
		public float duration;
	}

	public static Tweener CreateTween(HOTweenData data, float globalDelay, float globalTimeScale)
	{
		Tweener t = new Tweener { target = data.target, to = data.endValue, duration = data.duration, delay = globalDelay, timeScale = globalTimeScale };
		t.member = data.target.GetType().GetMember(data.propName)[0];
		HOTween.tweens.Add(t);
		return t;
	}
}

public class ABSHOTweenEditorElement : MonoBehaviour
{
	public List<HOTweenManager.HOTweenData> tweenDatas = new List<HOTweenManager.HOTweenData>();
	public float globalDelay;
	public float globalTimeScale = 1;
	protected bool destroyed;

	protected virtual void DoDestroy() { destroyed = true; }
}
