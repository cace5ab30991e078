// Stand-in for EZ GUI (the UI kit): a button passes the host's input (OnInput) to its delegates; a
// sprite text holds its text.
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT { NO_CHANGE, PRESS, RELEASE, TAP, DRAG }
	public INPUT_EVENT evt;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public interface IUIObject
{
	void AddInputDelegate(EZInputDelegate del);
	void RemoveInputDelegate(EZInputDelegate del);
}

public class UIButton : MonoBehaviour, IUIObject
{
	EZInputDelegate inputDelegate;
	public void AddInputDelegate(EZInputDelegate del) { inputDelegate += del; }
	public void RemoveInputDelegate(EZInputDelegate del) { inputDelegate -= del; }
	public void OnInput(POINTER_INFO ptr) { if (inputDelegate != null) inputDelegate(ref ptr); }
}

public class SpriteText : MonoBehaviour
{
	public string Text;
}
