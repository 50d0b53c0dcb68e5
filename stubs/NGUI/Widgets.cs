// Stand-in for the NGUI interface kit: labels, sprites, buttons, sliders, tweens and localization,
// as plain components that the host fills and clicks (OnClick is sent to them).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public float fillAmount = 1f;
	public Color color = new Color(1, 1, 1, 1);
}

public class UIButtonColor : MonoBehaviour
{
	public Color hover, pressed;
}

public class UIButton : UIButtonColor
{
	public static UIButton current;
	public Color defaultColor = new Color(1, 1, 1, 1);
	public readonly List<Action> onClick = new List<Action>();

	void OnClick()
	{
		UIButton last = current;
		current = this;
		foreach (Action a in onClick) a();
		current = last;
	}
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;
	public readonly List<Action> onChange = new List<Action>();
	float mValue = 1f;

	public float value
	{
		get => mValue;
		set
		{
			mValue = value;
			current = this;
			foreach (Action a in onChange) a();
			current = null;
		}
	}
}

public class UISlider : UIProgressBar { }

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick }
	public GameObject target;
	public string functionName;
	public Trigger trigger;

	void OnClick()
	{
		if (trigger == Trigger.OnClick) target.SendMessage(functionName, gameObject);
	}
}

public class UIPlaySound : MonoBehaviour
{
	public void Play() => Console.WriteLine(name + " plays");
}

// Moves from `from` to `to` over duration after delay while enabled, then disables itself and calls onFinished.
public abstract class UITweener : MonoBehaviour
{
	public float delay, duration = 1f;
	public readonly List<Action> onFinished = new List<Action>();
	float mTime;

	public void ResetToBeginning()
	{
		mTime = 0;
		Sample(0);
	}

	protected abstract void Sample(float factor);

	void Update()
	{
		mTime += Time.deltaTime;
		float factor = Math.Clamp((mTime - delay) / duration, 0f, 1f);
		Sample(factor);
		if (factor < 1f) return;
		enabled = false;
		foreach (Action a in onFinished.ToList()) a();
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to = Vector3.one;
	protected override void Sample(float factor) => transform.localScale = from + (to - from) * factor;
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) => transform.localPosition = from + (to - from) * factor;
}

// Texts from Resources/Localization.txt: a CSV of KEY and one column a language.
public static class Localization
{
	static string[][] rows;
	static int column = 1;

	static string[][] Rows => rows ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt")).Select(l => l.Split(',')).ToArray();

	public static string language
	{
		get => Rows[0][column];
		set => column = Math.Max(1, Array.IndexOf(Rows[0], value));
	}

	public static string Get(string key) => Rows.FirstOrDefault(r => r[0] == key)?[column] ?? key;
}

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange(int min, int max) => UnityEngine.Random.Range(min, max + 1);
}
