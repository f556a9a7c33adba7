// Stand-in for the iTween tweening library: only Hash, MoveTo, ScaleTo and PunchPosition.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One running tween. Each call adds a component to the target; it advances by Time.deltaTime,
/// sets the exact end value, sends "oncomplete" and then removes itself.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutSine,
		easeOutElastic,
		punch
	}

	enum Kind
	{
		Move,
		Scale,
		Punch
	}

	Kind kind;
	EaseType easeType;
	float duration;
	float elapsed;
	Vector3 from;
	Vector3 to;
	string onComplete;
	bool finished;
	Hashtable args;

	/// <summary>
	/// Builds a table from key/value pairs; keys are lower-cased.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		}
		return table;
	}

	/// <summary>
	/// Moves to "position" (world).
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move, target.transform.position, (Vector3)args["position"]);
	}

	/// <summary>
	/// Scales to "x"/"y"/"z" (local scale); unspecified axes keep their value.
	/// </summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 start = target.transform.localScale;
		Launch(target, args, Kind.Scale, start, Axes(args, start));
	}

	/// <summary>
	/// Shakes the local position by "x"/"y"/"z" along a decaying sine and returns to the start.
	/// </summary>
	public static void PunchPosition(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Punch, target.transform.localPosition, Axes(args, Vector3.zero));
	}

	static Vector3 Axes(Hashtable args, Vector3 fallback)
	{
		return new Vector3(Number(args, "x", fallback.x), Number(args, "y", fallback.y), Number(args, "z", fallback.z));
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	static void Launch(GameObject target, Hashtable args, Kind kind, Vector3 start, Vector3 end)
	{
		// A newer tween of the same kind replaces the older one on the same object; one identical to
		// the running tween is dropped, so a tween asked for every frame runs on (iTween's conflict check).
		foreach (iTween other in FindObjectsOfType<iTween>())
		{
			if (other.gameObject == target && other.kind == kind && !other.finished)
			{
				if (Same(other.args, args))
				{
					return;
				}
				other.finished = true;
				Destroy(other);
			}
		}

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.from = start;
		tween.to = end;
		tween.duration = Number(args, "time", 1f);
		tween.easeType = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.onComplete = args.Contains("oncomplete") ? (string)args["oncomplete"] : null;
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
		{
			return false;
		}
		foreach (DictionaryEntry entry in b)
		{
			if (!a.Contains(entry.Key) || !Equals(a[entry.Key], entry.Value))
			{
				return false;
			}
		}
		return true;
	}

	void Update()
	{
		if (finished)
		{
			return;
		}

		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		Apply(t);

		if (t >= 1f)
		{
			finished = true;
			if (!string.IsNullOrEmpty(onComplete))
			{
				gameObject.SendMessage(onComplete);
			}
			Destroy(this);
		}
	}

	void Apply(float t)
	{
		if (kind == Kind.Punch)
		{
			transform.localPosition = from + to * Punch(t);
		}
		else
		{
			// At t = 1 every ease gives exactly 1, so the end value is set exactly.
			Vector3 value = t >= 1f ? to : from + (to - from) * Ease(easeType, t);
			if (kind == Kind.Move)
			{
				transform.position = value;
			}
			else
			{
				transform.localScale = value;
			}
		}
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeInOutSine:
				return -0.5f * (MathF.Cos(MathF.PI * t) - 1f);
			case EaseType.easeOutElastic:
				if (t <= 0f || t >= 1f)
				{
					return t <= 0f ? 0f : 1f;
				}
				return MathF.Pow(2f, -10f * t) * MathF.Sin((t - 0.075f) * 2f * MathF.PI / 0.3f) + 1f;
			default:
				return t;
		}
	}

	// Two swings that shrink to nothing: 0 at the start and at the end.
	static float Punch(float t)
	{
		if (t >= 1f)
		{
			return 0f;
		}
		return MathF.Sin(t * 4f * MathF.PI) * (1f - t);
	}
}
