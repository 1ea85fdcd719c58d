// Small working replacement of the iTween plug-in: ValueTo, with a linear curve.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float from, to, time, elapsed;
	string onupdate, oncomplete;
	GameObject target, oncompletetarget;

	// Sends onupdate with the value to target each frame, then oncomplete to oncompletetarget.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.target = target;
		tween.from = Convert.ToSingle(args["from"]);
		tween.to = Convert.ToSingle(args["to"]);
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.onupdate = args["onupdate"] as string;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = (args["oncompletetarget"] as GameObject) ?? target;
	}
	void Update()
	{
		elapsed += Time.deltaTime;
		float value = Mathf.Lerp(from, to, time > 0 ? elapsed / time : 1);
		if(onupdate != null) target.SendMessage(onupdate, value);
		if(elapsed < time) return;
		if(oncomplete != null) oncompletetarget.SendMessage(oncomplete);
		Destroy(this);
	}
}
