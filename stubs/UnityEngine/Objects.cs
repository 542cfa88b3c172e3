// Stand-in for Unity's scene objects: Object, GameObject, components, Transform, MonoBehaviour and the plain components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string n;
		internal bool destroyed;
		public string name
		{
			get => this is Component c ? c.gameObject.n : n;
			set { if (this is Component c) c.gameObject.n = value; else n = value; }
		}
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		internal Object Copy() => (Object)MemberwiseClone();
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var g = Clone((GameObject)original, map);
			g.transform.position = position;
			g.transform.rotation = rotation;
			foreach (var p in map)
				if (p.Value is MonoBehaviour)
					for (var t = p.Value.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
						foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
						{
							var v = f.GetValue(p.Value);
							if (v is Object o && map.ContainsKey(o)) f.SetValue(p.Value, map[o]);
							if (v is Object[] a)
							{
								a = (Object[])a.Clone();
								for (int i = 0; i < a.Length; i++) if (a[i] != null && map.ContainsKey(a[i])) a[i] = map[a[i]];
								f.SetValue(p.Value, a);
							}
						}
			foreach (var c in g.Tree().ToList()) Host.Wake(c);
			return g;
		}
		static GameObject Clone(GameObject g, Dictionary<Object, Object> map)
		{
			var n = new GameObject(g.name) { layer = g.layer, tag = g.tag, self = g.self };
			map[g] = n;
			map[g.transform] = n.transform;
			n.transform.localPosition = g.transform.localPosition;
			n.transform.localRotation = g.transform.localRotation;
			foreach (var c in g.comps.Skip(1))
			{
				var k = (Component)c.Copy();
				k.gameObject = n;
				k.awoken = false;
				if (k is MonoBehaviour m) m.started = false;
				n.comps.Add(k);
				map[c] = k;
			}
			foreach (Transform t in g.transform)
			{
				var k = Clone(t.gameObject, map).transform;
				k.p = n.transform;
				n.transform.kids.Add(k);
			}
			return n;
		}
		/// <summary>
		/// Destruction takes effect at once here and calls no OnDisable or OnDestroy. Unity
		/// destroys at the end of the frame and calls both.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject g)
			{
				g.transform.parent = null;
				foreach (var c in g.Tree()) { c.destroyed = c.gameObject.destroyed = true; Host.All.Remove(c.gameObject); }
			}
			else if (o is Component c) { c.gameObject.comps.Remove(c); c.destroyed = true; }
		}
		public static T[] FindObjectsOfType<T>() where T : Object => Host.All.Where(g => g.Live).SelectMany(g => g.comps).OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool self = true, prefab;
		public Transform transform;
		public GameObject gameObject => this;
		public int layer;
		public string tag = "Untagged";
		public GameObject(string name)
		{
			this.name = name;
			comps.Add(transform = new Transform { gameObject = this });
			Host.All.Add(this);
		}
		internal bool Live => !destroyed && self && (transform.p == null ? !prefab : transform.p.gameObject.Live);
		public bool activeSelf => self;
		internal IEnumerable<Component> Tree()
		{
			foreach (var c in comps.ToList()) yield return c;
			foreach (Transform t in transform)
				foreach (var c in t.gameObject.Tree()) yield return c;
		}
		public void SetActive(bool v)
		{
			var was = Tree().Where(c => c.gameObject.Live).ToList();
			self = v;
			foreach (var c in Tree().ToList())
			{
				bool now = c.gameObject.Live;
				if (now && !was.Contains(c)) Host.Wake(c);
				if (!now && was.Contains(c) && c.awoken) Host.Call(c, "OnDisable");
			}
		}
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			comps.Add(c);
			Host.Wake(c);
			return c;
		}
		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => Tree().Where(c => c.gameObject.Live).OfType<T>().ToArray();
		public void SendMessage(string method, object value)
		{
			foreach (var c in comps.ToList()) if (c is MonoBehaviour) Host.Call(c, method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken;
		/// <summary>
		/// Here every component has enabled, Transform included. In Unity only behaviours,
		/// renderers and colliders have it.
		/// </summary>
		public bool enabled = true;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	// Place kept relative to the parent: children move and turn with it.
	public class Transform : Component, IEnumerable
	{
		internal Transform p;
		internal List<Transform> kids = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent
		{
			get => p;
			set
			{
				Vector3 wp = position;
				Quaternion wr = rotation;
				p?.kids.Remove(this);
				p = value;
				p?.kids.Add(this);
				position = wp;
				rotation = wr;
			}
		}
		public Vector3 position
		{
			get => p == null ? localPosition : p.position + p.rotation * localPosition;
			set => localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
		}
		public Quaternion rotation
		{
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;
		public int childCount => kids.Count;
		/// <summary>
		/// Only a direct child with the exact name matches here. Unity's lookup also takes
		/// slash-separated paths such as a/b.
		/// </summary>
		public Transform FindChild(string n) => kids.Find(k => k.name == n);
		public IEnumerator GetEnumerator() => kids.ToList().GetEnumerator();
		public void LookAt(Transform t)
		{
			var d = t.position - position;
			rotation = Quaternion.Euler(-Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);
		public void InvokeRepeating(string method, float time, float repeat) => Host.Invokes.Add(new Host.Later { b = this, m = method, due = Time.time + time, rep = repeat });
		public void CancelInvoke(string method) => Host.Invokes.RemoveAll(i => i.b == this && i.m == method);
		/// <summary>
		/// Hands the enumerator to Host and returns nothing. Unity's StartCoroutine returns a
		/// Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator e) => Host.Step(new Host.Later { b = this, e = e });
		public static void print(object o) => Console.WriteLine(o);
	}

	public class HideInInspector : Attribute { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Renderer : Component { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class TextMesh : Component { public string text; }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		/// <summary>
		/// Play only sets isPlaying, and nothing clears it. In Unity, isPlaying turns false when
		/// the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}
	public class WaitForSeconds
	{
		internal float s;
		public WaitForSeconds(float seconds) { s = seconds; }
	}
}
