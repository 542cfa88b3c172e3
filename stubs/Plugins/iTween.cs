// Stand-in for the iTween tween plug-in: a small working replacement (linear easing).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeOutBack, easeInBack }
	public enum LoopType { none, loop, pingPong }

	Hashtable h;
	int k, lt;
	float t, d, T;
	bool u, loc, on, dead;
	Vector3 s, e;
	Vector3[] p;
	SpriteRenderer[] sr;
	float[] sa;
	AudioSource au;

	public static Hashtable Hash(params object[] a)
	{
		var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < a.Length; i += 2) h[a[i]] = a[i + 1];
		return h;
	}

	public static void MoveTo(GameObject g, Hashtable h) => Go(g, h, 0);
	public static void RotateTo(GameObject g, Hashtable h) => Go(g, h, 1);
	public static void FadeTo(GameObject g, Hashtable h) => Go(g, h, 2);
	public static void ValueTo(GameObject g, Hashtable h) => Go(g, h, 3);
	public static void AudioTo(GameObject g, Hashtable h) => Go(g, h, 4);

	public static void Stop(GameObject g)
	{
		foreach (var o in g.GetComponentsInChildren<iTween>()) if (o.gameObject == g) o.K();
	}

	static float F(object o) => Convert.ToSingle(o);

	static void Go(GameObject g, Hashtable h, int k)
	{
		var w = g.AddComponent<iTween>();
		w.h = h;
		w.k = k;
		w.T = F(h["time"] ?? 1);
		w.d = F(h["delay"]);
		w.u = h["ignoretimescale"] is true;
		w.loc = h["islocal"] is true;
		w.lt = Convert.ToInt32(h["looptype"]);
	}

	void K()
	{
		dead = true;
		Destroy(this);
	}

	void Update()
	{
		if (dead) return;
		float dt = u ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!on)
		{
			if ((d -= dt) > 0) return;
			on = true;
			// iTween ends running tweens of the same kind (value tweens never conflict).
			foreach (var o in GetComponentsInChildren<iTween>())
				if (o != this && o.on && o.k == k && k != 3 && o.gameObject == gameObject) o.K();
			Begin();
		}
		t += dt;
		float f = t >= T ? 1 : t / T;
		if (lt > 0)
		{
			f = t % (lt * T) / T;
			if (f > 1) f = 2 - f;
		}
		Set(f);
		if (f >= 1 && lt == 0) K();
	}

	void Begin()
	{
		s = e = k == 0 ? (loc ? transform.localPosition : transform.position) : (loc ? transform.localEulerAngles : transform.eulerAngles);
		object o = h[k == 0 ? "position" : "rotation"];
		if (o != null) e = (Vector3)o;
		if (h["x"] != null) e.x = F(h["x"]);
		if (h["y"] != null) e.y = F(h["y"]);
		if (h["z"] != null) e.z = F(h["z"]);
		p = h["path"] as Vector3[];
		if (p != null) e = p[p.Length - 1];
		if (k == 2)
		{
			sr = GetComponentsInChildren<SpriteRenderer>();
			sa = new float[sr.Length];
			for (int i = 0; i < sr.Length; i++) sa[i] = sr[i].color.a;
			e.x = F(h["a"]);
		}
		if (k == 3)
		{
			s.x = F(h["from"]);
			e.x = F(h["to"]);
		}
		if (k == 4)
		{
			au = GetComponent<AudioSource>();
			if (au != null) s.x = au.volume;
			e.x = F(h["volume"]);
		}
	}

	void Set(float f)
	{
		Vector3 v = Vector3.Lerp(s, e, f);
		if (k == 1) v = new Vector3(Mathf.LerpAngle(s.x, e.x, f), Mathf.LerpAngle(s.y, e.y, f), Mathf.LerpAngle(s.z, e.z, f));
		if (p != null)
		{
			// Path points are joined here by straight segments, each given an equal share of the
			// time. iTween runs a curved spline through them.
			int n = p.Length - 1, i = Math.Min((int)(f * n), n - 1);
			v = Vector3.Lerp(p[i], p[i + 1], f * n - i);
		}
		if (f >= 1) v = e;
		if (k == 0) { if (loc) transform.localPosition = v; else transform.position = v; }
		if (k == 1) { if (loc) transform.localEulerAngles = v; else transform.eulerAngles = v; }
		if (k == 2)
			for (int i = 0; i < sr.Length; i++)
			{
				var c = sr[i].color;
				c.a = f < 1 ? Mathf.Lerp(sa[i], e.x, f) : e.x;
				sr[i].color = c;
			}
		// A value tween without onupdatetarget throws here. iTween sends onupdate to the tweened
		// object itself.
		if (k == 3) ((GameObject)h["onupdatetarget"]).SendMessage((string)h["onupdate"], v.x);
		if (k == 4 && au != null) au.volume = v.x;
	}
}
