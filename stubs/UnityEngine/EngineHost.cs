// The host's part of the engine stand-in, not Unity's API: it holds the scene, steps frames the way the
// engine's player loop does, sets input and delivers the collision and trigger messages the physics engine would.
// Objects built between frames wake at the next frame, as a loaded scene does; inside a frame they wake at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool inFrame;
		static int frameCount;
		static float fixedTime;
		static GameObject mouseTarget;
		public static readonly List<string> loadedScenes = new List<string>();
		public static readonly List<string> openedUrls = new List<string>();
		public static readonly List<Texture> drawnTextures = new List<Texture>();
		public static bool quit;
		static readonly List<string> tempFolders = new List<string>();

		static EngineHost()
		{
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => tempFolders.ForEach(f => { if (Directory.Exists(f)) Directory.Delete(f, true); });
		}

		/// <summary>
		/// Empties the scene and puts time, input, screen, platform and the recorders back; PlayerPrefs
		/// start empty in a fresh temporary folder, removed when the process ends.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject g in sceneObjects)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			sceneObjects.Clear();
			behaviours.Clear();
			pendingDestroys.Clear();
			inFrame = false;
			frameCount = 0;
			fixedTime = 0f;
			mouseTarget = null;
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			Input.mouse = Vector3.zero;
			Array.Clear(Input.buttons, 0, 3);
			Input.keys.Clear();
			ClearEdges();
			Screen.SetResolution(800, 480, true);
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.internetReachability = NetworkReachability.NotReachable;
			Application.loadedLevelName = string.Empty;
			Application.loadedLevel = 0;
			string folder = Directory.CreateTempSubdirectory("game-").FullName;
			tempFolders.Add(folder);
			Application.persistentDataPath = Application.dataPath = folder;
			Application.ClearLogListeners();
			PlayerPrefs.Unload();
			loadedScenes.Clear();
			openedUrls.Clear();
			drawnTextures.Clear();
			quit = false;
			Physics.ignored.Clear();
			GUI.skin = null;
		}

		/// <summary>
		/// Destroys every object not marked DontDestroyOnLoad, as loading the next scene does.
		/// </summary>
		public static void ClearScene()
		{
			foreach (GameObject g in sceneObjects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray())
				DestroyNow(g);
		}

		/// <summary>
		/// Takes the object and its children out of the scene: a prefab that only Instantiate copies.
		/// </summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			sceneObjects.Remove(go);
			foreach (Transform child in go.transform)
				MakePrefab(child.gameObject);
			return go;
		}

		public static void SetMouse(Vector3 position, bool held, int button = 0)
		{
			Input.mouse = position;
			Input.buttonsDown[button] = held && !Input.buttons[button];
			Input.buttonsUp[button] = !held && Input.buttons[button];
			Input.buttons[button] = held;
		}

		public static void SetKey(KeyCode key, bool held)
		{
			if (held && !Input.keys.Contains(key))
				Input.keysDown.Add(key);
			if (held)
				Input.keys.Add(key);
			else
				Input.keys.Remove(key);
		}

		/// <summary>
		/// The touches of the next frame only.
		/// </summary>
		public static void SetTouches(params Touch[] touches)
		{
			Input.touchList = touches;
		}

		/// <summary>
		/// OnCollisionEnter to both objects, each with the other's collider and the contact point.
		/// </summary>
		public static void Collide(GameObject a, GameObject b, Vector3 point, Vector3 normal)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (Physics.Ignores(ca, cb))
				return;
			a.SendMessage("OnCollisionEnter", new Collision { collider = cb, contacts = new[] { new ContactPoint { point = point, normal = normal, thisCollider = ca } } }, SendMessageOptions.DontRequireReceiver);
			b.SendMessage("OnCollisionEnter", new Collision { collider = ca, contacts = new[] { new ContactPoint { point = point, normal = -normal, thisCollider = cb } } }, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>
		/// OnTriggerEnter, OnTriggerStay or OnTriggerExit (phase "Enter", "Stay", "Exit") to both objects.
		/// </summary>
		public static void Trigger(string phase, GameObject trigger, GameObject other)
		{
			trigger.SendMessage("OnTrigger" + phase, other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
			other.SendMessage("OnTrigger" + phase, trigger.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		}

		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (float t = 0f; t < seconds - 1e-4f; t += deltaTime)
				Step(deltaTime);
		}

		/// <summary>
		/// One frame: Awake and OnEnable for objects that appeared, Start, FixedUpdate at the fixed step,
		/// mouse messages, Update, coroutines, LateUpdate, then due destroys.
		/// </summary>
		public static void Step(float deltaTime = 0.02f)
		{
			inFrame = true;
			float dt = deltaTime * Time.timeScale;
			Time.deltaTime = dt;
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.awoken && Live(mb))
					Wake(mb);
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.awoken && !mb.started && mb.enabled && Live(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			fixedTime += dt;
			while (fixedTime >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
				Time.deltaTime = dt;
			}
			MouseMessages();
			Each("Update");
			foreach (MonoBehaviour mb in behaviours.ToArray())
				foreach (Coroutine c in mb.coroutines.ToArray())
					if (Live(mb) && mb.coroutines.Contains(c) && c.resumeFrame <= frameCount && c.resumeAt <= Time.time + 1e-5f)
						Advance(mb, c);
			Each("LateUpdate");
			foreach (KeyValuePair<Object, float> d in pendingDestroys.ToArray())
				if (d.Value <= Time.time + 1e-5f)
				{
					pendingDestroys.Remove(d);
					DestroyNow(d.Key);
				}
			ClearEdges();
			frameCount++;
			inFrame = false;
		}

		static void ClearEdges()
		{
			Array.Clear(Input.buttonsDown, 0, 3);
			Array.Clear(Input.buttonsUp, 0, 3);
			Input.keysDown.Clear();
			Input.touchList = new Touch[0];
		}

		static void MouseMessages()
		{
			if (Input.GetMouseButtonDown(0) && Camera.main != null)
			{
				RaycastHit hit;
				mouseTarget = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
				if (mouseTarget)
					mouseTarget.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			}
			else if (Input.GetMouseButton(0) && mouseTarget)
				mouseTarget.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
			if (Input.GetMouseButtonUp(0) && mouseTarget)
			{
				mouseTarget.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
				mouseTarget = null;
			}
		}

		static bool Live(MonoBehaviour mb)
		{
			return mb && !mb.gameObject.isPrefab && mb.gameObject.activeInHierarchy;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.enabled && Live(mb))
					Call(mb, message);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && Live(mb))
				Call(mb, "OnEnable");
		}

		/// <summary>
		/// Calls the engine message if the behaviour has it; an exception is logged and the frame goes on.
		/// </summary>
		internal static void Call(MonoBehaviour mb, string message)
		{
			string key = mb.GetType().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				m = GameObject.FindMethod(mb.GetType(), message);
				methods[key] = m = m != null && m.GetParameters().Length == 0 ? m : null;
			}
			if (m == null)
				return;
			try
			{
				IEnumerator routine = m.Invoke(mb, null) as IEnumerator;
				if (routine != null)
					mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		/// <summary>
		/// Runs a coroutine to its next yield: WaitForSeconds counts scaled time, anything else waits a frame.
		/// </summary>
		internal static void Advance(MonoBehaviour mb, Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				mb.coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = Time.time + (wait != null ? wait.seconds : 0f);
			c.resumeFrame = inFrame ? frameCount + 1 : frameCount;
		}

		/// <summary>
		/// Instantiate wakes the copy at once.
		/// </summary>
		internal static void Appeared(GameObject go)
		{
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>())
				if (!mb.awoken)
					Wake(mb);
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (go.isPrefab)
				return;
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
			{
				if (!ChainActive(mb.gameObject, go))
					continue;
				if (active && !mb.awoken)
				{
					if (inFrame)
						Wake(mb);
				}
				else if (mb.awoken && mb.enabled)
					Call(mb, active ? "OnEnable" : "OnDisable");
				if (!active)
					mb.coroutines.Clear();
			}
		}

		static bool ChainActive(GameObject g, GameObject top)
		{
			for (; g != top; g = g.transform.parent.gameObject)
				if (!g.activeSelf)
					return false;
			return true;
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				behaviours.Remove(c as MonoBehaviour);
				c.destroyed = true;
				return;
			}
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
			{
				sceneObjects.Remove(t.gameObject);
				foreach (Component c in t.gameObject.components)
				{
					behaviours.Remove(c as MonoBehaviour);
					c.destroyed = true;
				}
				t.gameObject.destroyed = true;
			}
		}
	}
}
