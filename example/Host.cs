// Unity's part of a run: the frame loop, scene loading, joints, input, button presses and contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Host {
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>(ReferenceEqualityComparer.Instance);
	static readonly Dictionary<Joint, Vector3> anchors = new Dictionary<Joint, Vector3>(ReferenceEqualityComparer.Instance);
	public static string scene = string.Empty;

	public static void Load(string name) {
		Application.LoadLevel(name);
		Build();
	}

	static void Build() {
		scene = Application.loadedLevelName;
		started.Clear();
		anchors.Clear();
		if(!Scenes.Build(scene)) Console.WriteLine("(no scene " + scene + " in this example)");
	}

	static IEnumerable<MonoBehaviour> Live() {
		foreach(GameObject go in GameObject.scene.ToArray())
			foreach(Component c in go.Components) {
				MonoBehaviour m = c as MonoBehaviour;
				if(m != null && m.enabled && m.gameObject.activeInHierarchy) yield return m;
			}
	}

	static void StartNew() {
		List<MonoBehaviour> fresh;
		while((fresh = Live().Where(m => !started.Contains(m)).ToList()).Count > 0)
			foreach(MonoBehaviour m in fresh) {
				started.Add(m);
				m.Call("Start");
			}
	}

	static void Each(string message) {
		foreach(MonoBehaviour m in Live().ToList())
			if(started.Contains(m) && m && m.enabled && m.gameObject.activeInHierarchy) m.Call(message);
	}

	// A frame may run no fixed step, as Unity's do when they come faster than the physics step.
	public static void Frame(bool fixedStep = true) {
		StartNew();
		if(fixedStep) {
			Each("FixedUpdate");
			Joints();
		}
		StartNew();
		Each("Update");
		foreach(MonoBehaviour m in Live().ToList()) {
			Camera cam = m.GetComponent<Camera>();
			if(cam == null || !cam.enabled) continue;
			m.Call("OnPreCull");
			m.Call("OnPreRender");
			m.Call("OnPostRender");
		}
		Input.mouseDown = false;
		if(Application.loadedLevelName != scene) Build();
	}

	public static void Frames(int n) {
		for(int i = 0; i < n; i++) Frame();
	}

	// A body on a joint keeps its place on the connected body, as physics would hold it.
	static void Joints() {
		for(int pass = 0; pass < 2; pass++)
			foreach(GameObject go in GameObject.scene.ToArray())
				foreach(Joint j in go.Components.OfType<Joint>()) {
					if(j.connectedBody == null) continue;
					Transform body = j.connectedBody.transform;
					Vector3 a;
					if(anchors.TryGetValue(j, out a)) go.transform.position = body.TransformPoint(a);
					else anchors[j] = body.InverseTransformPoint(go.transform.position);
				}
	}

	public static void Press(GameObject target, string handler) {
		target.SendMessage(handler);
		Frame();
	}

	// A tap at a point given as fractions of the screen, from its top-left corner as GUI space counts.
	public static void Tap(float x, float y) {
		Input.mousePosition = new Vector3(x * Screen.width, (1 - y) * Screen.height, 0);
		Input.mouseHeld = Input.mouseDown = true;
		Frame();
		Input.mouseHeld = false;
	}

	public static void Hold(KeyCode key, int frames) {
		Input.keys.Add(key);
		Frames(frames);
		Input.keys.Remove(key);
	}

	// Both bodies are told of the contact, as physics tells them.
	public static void Contact(GameObject a, GameObject b) {
		a.SendMessage("OnCollisionEnter", new Collision(b));
		b.SendMessage("OnCollisionEnter", new Collision(a));
	}

	public static T Find<T>() where T : Component {
		foreach(GameObject go in GameObject.scene)
			foreach(Component c in go.Components) if(c is T) return (T)c;
		return null;
	}
}
