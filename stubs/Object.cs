// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour):
// the members src calls, a scene list the host walks, and Unity's destroy and copy rules.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name = string.Empty;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) {
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if(an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Acts at once: a GameObject leaves the scene with its children and components.
		public static void Destroy(Object o) {
			if(o == null) return;
			if(o is GameObject) {
				GameObject go = (GameObject)o;
				foreach(Transform c in go.transform.children.ToArray()) Destroy(c.gameObject);
				if(go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				// Components are only flagged; Unity would also send OnDestroy to each script.
				foreach(Component c in go.components) c.destroyed = true;
				GameObject.scene.Remove(go);
				go.destroyed = true;
			} else if(o is Component) {
				Component c = (Component)o;
				// Destroying a Transform is silently ignored here; Unity also refuses it but logs
				// an error.
				if(c is Transform) return;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		public static Object Instantiate(Object original) {
			if(original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, null, map);
			foreach(KeyValuePair<Object, Object> p in map.ToArray())
				if(p.Key is Component) CopyFields(p.Key, p.Value, map);
			// Only the root's activity is checked, so scripts on an inactive child still get
			// Awake, which Unity holds back until that child is active.
			if(copy.activeInHierarchy)
				foreach(KeyValuePair<Object, Object> p in map.ToArray())
					if(p.Value is MonoBehaviour) ((MonoBehaviour)p.Value).Call("Awake");
			return map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object o = Instantiate(original);
			Transform t = o is Component ? ((Component)o).transform : ((GameObject)o).transform;
			t.position = position;
			t.rotation = rotation;
			return o;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map) {
			// The copy keeps the source's name; Unity adds "(Clone)" to the root's name.
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.activeSelf = src.activeSelf;
			map[src] = go;
			map[src.transform] = go.transform;
			if(parent != null) {
				go.transform.parentT = parent;
				parent.children.Add(go.transform);
			}
			foreach(Component c in src.components) {
				if(c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach(Transform c in src.transform.children) CopyTree(c.gameObject, go.transform, map);
			return go;
		}

		// Public fields, and every field of the stand-ins' own types, are copied; references
		// into the original point at their copies.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map) {
			for(Type t = from.GetType(); t != typeof(Component); t = t.BaseType) {
				bool own = t.Assembly == typeof(Object).Assembly;
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if(!own && !f.IsPublic || f.IsDefined(typeof(NonSerializedAttribute))) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map) {
			if(v is Object && map.ContainsKey((Object)v)) return map[(Object)v];
			// Only arrays are cloned, so a List field stays shared by original and copy, whereas
			// Unity gives the copy its own list.
			if(v is Array) {
				Array a = (Array)((Array)v).Clone();
				for(int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			return v;
		}

	}

	public class GameObject : Object {
		// The scene's objects, in creation order; the host walks it each frame.
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; }
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			scene.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes; Unity also sends OnEnable or OnDisable to the scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public IEnumerable<Component> Components { get { return components.ToArray(); } }

		public T GetComponent<T>() where T : class {
			foreach(Component c in components) if(c is T) return c as T;
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : class {
			List<T> l = new List<T>();
			foreach(Component c in components) if(c is T) l.Add(c as T);
			// Inactive children are searched too; Unity's parameterless overload skips them.
			foreach(Transform c in transform.children) l.AddRange(c.gameObject.GetComponentsInChildren<T>());
			return l.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string typeName) {
			foreach(Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach(Type t in a.GetTypes())
					if(t.Name == typeName && typeof(Component).IsAssignableFrom(t)) return AddComponent(t);
			return null;
		}
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			// Awake is sent even when the object is inactive; Unity waits until it is active, and
			// also sends OnEnable.
			if(c is MonoBehaviour) ((MonoBehaviour)c).Call("Awake");
			return c;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) {
			foreach(Component c in components.ToArray())
				if(c is MonoBehaviour) ((MonoBehaviour)c).Call(methodName, value);
		}

		public static GameObject Find(string name) {
			return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		GameObject go;
		public GameObject gameObject { get { return go; } internal set { go = value; name = value.name; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public HingeJoint hingeJoint { get { return go.hingeJoint; } }
		public Collider collider { get { return go.collider; } }
		public Camera camera { get { return go.camera; } }
		public AudioSource audio { get { return go.audio; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Calls a method of any access by name, as Unity calls its messages.
		public bool Call(string methodName, object value = null) {
			MethodInfo m;
			if(!methods.TryGetValue((GetType(), methodName), out m)) {
				for(Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
				methods[(GetType(), methodName)] = m;
			}
			if(m == null) return false;
			int n = m.GetParameters().Length;
			if(n == 1 && value == null) return false;
			try {
				m.Invoke(m.IsStatic ? null : this, n == 0 ? null : new object[] { value });
			} catch(TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}
}
