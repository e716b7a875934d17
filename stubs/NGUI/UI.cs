// Stand-in for the NGUI user interface library: buttons, sprites, labels, the position tween and its helpers.
// Written from the game's calls; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour {
	public enum State { Normal, Hover, Pressed, Disabled }
	public State state;
	public void SetState (State state, bool immediate) { this.state = state; }
}

public class UIButton : UIButtonColor {
	// Filled by the scene; the OnClick message runs them.
	public List<Action> onClick = new List<Action>();
	void OnClick () { foreach (Action a in onClick.ToArray()) a(); }
}

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UILabel : MonoBehaviour {
}

// While enabled, moves localPosition from "from" to "to" (or back) over duration, then turns itself off.
public class TweenPosition : MonoBehaviour {
	public Vector3 from, to;
	public float duration = 1f;
	float factor;
	bool backward;

	public void Play () { backward = false; enabled = true; }
	public void PlayReverse () { backward = true; enabled = true; }

	void Update () {
		factor = Mathf.Clamp01(factor + (backward ? -1 : 1) * Time.deltaTime / duration);
		transform.localPosition = Vector3.Lerp(from, to, factor);
		if (backward ? factor <= 0 : factor >= 1) {
			backward = false;
			enabled = false;
		}
	}
}

public static class NGUITools {
	// Both ends included.
	public static int RandomRange (int min, int max) { return UnityEngine.Random.Range(min, max + 1); }
}
