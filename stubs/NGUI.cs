// Stand-in for the NGUI plug-in's widgets that the scripts use: nothing is drawn; a tap arrives as the
// OnClick or OnPress(bool) message, as NGUI sends it.
using UnityEngine;

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public VoidDelegate onClick;
	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject go) {
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
}

public class UISlider : MonoBehaviour { public float sliderValue; }

public class UILabel : MonoBehaviour { }
