// Stands in for the iTween tweening library: RotateTo turns an object to the angles it is given
// (x, y, z; local with islocal) over time seconds, at constant speed (the linear ease), the shortest way round.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	Hashtable args;
	Vector3 from;
	float started;
	bool local;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.local = args["islocal"] is bool b && b;
		tween.from = tween.local ? target.transform.localEulerAngles : target.transform.eulerAngles;
		tween.started = Time.time;
	}

	void Update()
	{
		float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		float k = Mathf.Clamp01((Time.time - started) / time);
		Vector3 e = local ? transform.localEulerAngles : transform.eulerAngles;
		if (args.ContainsKey("x")) e.x = Mathf.LerpAngle(from.x, Convert.ToSingle(args["x"]), k);
		if (args.ContainsKey("y")) e.y = Mathf.LerpAngle(from.y, Convert.ToSingle(args["y"]), k);
		if (args.ContainsKey("z")) e.z = Mathf.LerpAngle(from.z, Convert.ToSingle(args["z"]), k);
		if (local) transform.localEulerAngles = e;
		else transform.eulerAngles = e;
		if (k >= 1) Destroy(this);
	}
}
