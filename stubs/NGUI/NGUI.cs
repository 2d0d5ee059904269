// Stand-in for NGUI, the game's user-interface library: widgets (labels, sprites), sliders,
// toggles, popup lists, buttons, tweens and the press listener, holding their state as plain C#.
// Only the members that the game's scripts and the console player call. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get => color.a;
		set => color.a = value;
	}
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
}

/// <summary>The value is held in 0..1.</summary>
public class UISlider : MonoBehaviour
{
	private float _Value;

	public float value
	{
		get => _Value;
		set => _Value = Mathf.Clamp01(value);
	}
}

/// <summary>A click turns a toggle of a group other than 0 on and the rest of its group off.</summary>
public class UIToggle : MonoBehaviour
{
	private static readonly List<UIToggle> _All = new List<UIToggle>();

	public bool value;
	public int group;

	private void Awake() => _All.Add(this);

	private void OnClick()
	{
		if (group == 0)
			return;
		_All.RemoveAll(t => t == null);
		foreach (UIToggle toggle in _All)
			if (toggle.group == group)
				toggle.value = toggle == this;
	}
}

/// <summary>A new value runs onChange.</summary>
public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public Action onChange;
	private string _Value;

	public string value
	{
		get => _Value;
		set
		{
			if (_Value == value)
				return;
			_Value = value;
			onChange?.Invoke();
		}
	}
}

/// <summary>An OnClick message runs onClick.</summary>
public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	public Color hover = Color.white;
	public Color pressed = Color.white;
	public Action onClick;

	private void OnClick() => onClick?.Invoke();
}

/// <summary>An OnPress message runs onPress with the object and whether it is held.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void BoolDelegate(GameObject go, bool state);

	public BoolDelegate onPress;

	private void OnPress(bool isPressed) => onPress?.Invoke(gameObject, isPressed);

	public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
}

/// <summary>
/// Moves its factor from 0 to 1 (forward) or back over duration seconds of unscaled time, so it
/// finishes while the game is paused, then runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 0.3f;
	public Action onFinished;
	private float _Factor;
	private int _Direction = 1;
	private bool _Playing;

	public void Play(bool forward = true)
	{
		_Direction = forward ? 1 : -1;
		_Playing = true;
	}

	public void PlayForward() => Play(true);
	public void PlayReverse() => Play(false);

	public void ResetToBeginning()
	{
		_Factor = _Direction < 0 ? 1f : 0f;
		Sample(_Factor);
	}

	private void Update()
	{
		if (!_Playing)
			return;
		_Factor += _Direction * Time.unscaledDeltaTime / Mathf.Max(duration, 1e-4f);
		bool finished = _Factor >= 1f || _Factor <= 0f;
		_Factor = Mathf.Clamp01(_Factor);
		Sample(_Factor);
		if (finished)
		{
			_Playing = false;
			onFinished?.Invoke();
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) => transform.localPosition = Vector3.Lerp(from, to, factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float factor) => transform.localScale = Vector3.Lerp(from, to, factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.alpha = from + (to - from) * factor;
	}
}
