// Stand-in for the iTween tweening library: RotateTo turns an object towards a rotation over time on the
// easeInOutBounce curve, back and forth with pingPong, driven by the player loop like any behaviour.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutBounce }

	public enum LoopType { pingPong }

	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;
	bool pingPong;

	/// <summary>Pairs of name and value.</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.from = target.transform.localRotation.eulerAngles;
		tween.to = (Vector3)args["rotation"];
		tween.time = (float)args["time"];
		tween.pingPong = args["looptype"] is LoopType.pingPong;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = elapsed / time;
		// pingPong runs 0 to 1 and back to 0 every two lengths of time; otherwise it stops at 1.
		t = pingPong ? 1 - Mathf.Abs (t % 2 - 1) : System.Math.Min (t, 1);
		Vector3 angles = from + (to - from) * EaseInOutBounce (t);
		transform.localRotation = Quaternion.Euler (angles.x, angles.y, angles.z);
	}

	static float EaseInOutBounce (float t)
	{
		return t < 0.5f ? (1 - BounceOut (1 - 2 * t)) / 2 : (1 + BounceOut (2 * t - 1)) / 2;
	}

	/// <summary>Goes from 0 to 1 as a dropped ball comes to rest: a fall, then three bounces, each lower.</summary>
	static float BounceOut (float t)
	{
		const float k = 7.5625f, d = 2.75f;
		if (t < 1 / d)
			return k * t * t;
		if (t < 2 / d) {
			t -= 1.5f / d;
			return k * t * t + 0.75f;
		}
		if (t < 2.5f / d) {
			t -= 2.25f / d;
			return k * t * t + 0.9375f;
		}
		t -= 2.625f / d;
		return k * t * t + 0.984375f;
	}
}
