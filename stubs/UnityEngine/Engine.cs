// Stand-in for the Unity engine's player loop: frame loop, lifecycle (Awake, Start, FixedUpdate,
// Update, LateUpdate), coroutines, Invoke timers, scaled time, scene loading through builders that
// a host registers by name, Resources through prefab builders registered by path, Instantiate with
// Unity's copy of serialized data, and messages. A host (the console player) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>One frame is this much game time.</summary>
		public const float FrameTime = 1f / 60f;

		private static readonly Dictionary<string, Action> _SceneBuilders = new Dictionary<string, Action>();
		private static readonly Dictionary<string, Func<GameObject>> _PrefabBuilders = new Dictionary<string, Func<GameObject>>();
		private static readonly Dictionary<string, GameObject> _Prefabs = new Dictionary<string, GameObject>();

		private static List<GameObject> _Roots = new List<GameObject>();
		internal static List<MonoBehaviour> _Behaviours = new List<MonoBehaviour>();
		internal static List<Collider> _Colliders = new List<Collider>();
		internal static List<Rigidbody> _Bodies = new List<Rigidbody>();
		private static List<Routine> _Routines = new List<Routine>();
		private static List<InvokeEntry> _Invokes = new List<InvokeEntry>();
		private static List<Object> _PendingDestroy = new List<Object>();
		private static List<MonoBehaviour> _PendingAwake = new List<MonoBehaviour>();
		internal static List<AsyncOperation> _Loads = new List<AsyncOperation>();
		private static int _Deferring;
		private static int _BuildingAsset;
		private static string _PendingScene;
		private static double _FixedAccumulator;
		private static int _FixedSteps;

		public static int frameCount { get; private set; }

		/// <summary>Called with the scene's name each time a scene has been built.</summary>
		public static event Action<string> SceneLoaded;

		public static void RegisterScene(string name, Action builder) => _SceneBuilders[name] = builder;
		public static void RegisterPrefab(string path, Func<GameObject> builder) => _PrefabBuilders[path] = builder;

		/// <summary>Forgets every object, timer and time, as a fresh launch of the game.</summary>
		public static void Reset()
		{
			foreach (GameObject root in _Roots)
				MarkDestroyed(root);
			_Roots = new List<GameObject>();
			_Behaviours = new List<MonoBehaviour>();
			_Colliders = new List<Collider>();
			_Bodies = new List<Rigidbody>();
			_Routines = new List<Routine>();
			_Invokes = new List<InvokeEntry>();
			_PendingDestroy = new List<Object>();
			_PendingAwake = new List<MonoBehaviour>();
			_Loads = new List<AsyncOperation>();
			_SceneBuilders.Clear();
			_PrefabBuilders.Clear();
			_Prefabs.Clear();
			_Deferring = 0;
			_BuildingAsset = 0;
			_PendingScene = null;
			_FixedAccumulator = 0;
			_FixedSteps = 0;
			frameCount = 0;
			SceneLoaded = null;
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			Advertisements.Advertisement.Reset();
			Application.loadedLevelName = string.Empty;
		}

		public static IEnumerable<GameObject> Roots => _Roots.ToArray();

		#region objects
		internal static void GameObjectCreated(GameObject go)
		{
			if (_BuildingAsset > 0)
				go._isAsset = true;
			else
				_Roots.Add(go);
		}

		internal static void RootChanged(GameObject go, bool isRoot)
		{
			if (go._isAsset)
				return;
			if (isRoot)
				_Roots.Add(go);
			else
				_Roots.Remove(go);
		}

		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour mb)
				ApplySerializationRule(mb);
			if (c.gameObject._isAsset)
				return;
			if (c is Collider col)
				_Colliders.Add(col);
			if (c is Rigidbody body)
				_Bodies.Add(body);
			if (c is ParticleSystem ps)
				ps._StartTime = Time.time;
			if (c is MonoBehaviour behaviour)
			{
				_Behaviours.Add(behaviour);
				if (_Deferring > 0)
					_PendingAwake.Add(behaviour);
				else if (behaviour.gameObject.activeInHierarchy)
					Awake(behaviour);
			}
		}

		private static void Awake(MonoBehaviour mb)
		{
			if (mb._awoken || mb._destroyed)
				return;
			mb._awoken = true;
			CallMethod(mb, "Awake", null);
		}

		private static void FlushAwake()
		{
			List<MonoBehaviour> list = _PendingAwake;
			_PendingAwake = new List<MonoBehaviour>();
			foreach (MonoBehaviour mb in list)
				if (!mb._destroyed && mb.gameObject.activeInHierarchy)
					Awake(mb);
		}

		/// <summary>
		/// Unity calls OnEnable on each script of an object that becomes active and OnDisable on
		/// each one that goes inactive. This stub sends neither: it only runs pending Awake calls
		/// on activation and drops coroutines and Invoke timers on deactivation.
		/// </summary>
		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool isActive = go.activeInHierarchy;
			if (isActive == wasActive || go._isAsset)
				return;
			var behaviours = new List<MonoBehaviour>();
			CollectBehaviours(go.transform, behaviours);
			if (isActive)
			{
				foreach (MonoBehaviour mb in behaviours)
					if (_Deferring == 0 || !_PendingAwake.Contains(mb))
						Awake(mb);
			}
			else
			{
				var set = new HashSet<MonoBehaviour>(behaviours);
				_Routines.RemoveAll(r => set.Contains(r.Owner));
				_Invokes.RemoveAll(i => set.Contains(i.Owner));
			}
		}

		private static void CollectBehaviours(Transform t, List<MonoBehaviour> into)
		{
			foreach (Component c in t.gameObject._components)
				if (c is MonoBehaviour mb)
					into.Add(mb);
			foreach (Transform child in t._children)
				if (child.gameObject._activeSelf)
					CollectBehaviours(child, into);
		}

		internal static GameObject FindActive(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject root in _Roots.ToArray())
			{
				Transform found = FindFirst(root.transform, parts);
				if (found is not null)
					return found.gameObject;
			}
			return null;
		}

		private static Transform FindFirst(Transform t, string[] parts)
		{
			if (t._destroyed || !t.gameObject._activeSelf)
				return null;
			if (t.name == parts[0])
			{
				Transform current = t;
				for (int i = 1; i < parts.Length && current is not null; i++)
				{
					Transform next = null;
					foreach (Transform child in current._children)
						if (child.name == parts[i] && child.gameObject._activeSelf && !child._destroyed)
						{
							next = child;
							break;
						}
					current = next;
				}
				if (current is not null)
					return current;
			}
			foreach (Transform child in t._children)
			{
				Transform found = FindFirst(child, parts);
				if (found is not null)
					return found;
			}
			return null;
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject root in _Roots.ToArray())
			{
				Object found = FindComponent(root.transform, type);
				if (found is not null)
					return found;
			}
			return null;
		}

		private static Object FindComponent(Transform t, Type type)
		{
			if (t._destroyed || !t.gameObject._activeSelf)
				return null;
			foreach (Component c in t.gameObject._components)
				if (type.IsInstanceOfType(c) && !c._destroyed)
					return c;
			foreach (Transform child in t._children)
			{
				Object found = FindComponent(child, type);
				if (found is not null)
					return found;
			}
			return null;
		}

		internal static void Destroy(Object obj)
		{
			if (obj is not null && !obj._destroyed && !_PendingDestroy.Contains(obj))
				_PendingDestroy.Add(obj);
		}

		private static void MarkDestroyed(GameObject go)
		{
			go._destroyed = true;
			foreach (Component c in go._components)
				c._destroyed = true;
			foreach (Transform child in go.transform._children)
				MarkDestroyed(child.gameObject);
		}

		/// <summary>
		/// Unity sends OnDisable and OnDestroy to the scripts of a destroyed object. This stub
		/// sends neither; it only unhooks the object and marks it and its whole tree destroyed.
		/// </summary>
		private static void DestroyNow(Object obj)
		{
			if (obj._destroyed)
				return;
			if (obj is GameObject go)
			{
				Transform parent = go.transform._parent;
				if (parent is not null)
					parent._children.Remove(go.transform);
				else
					_Roots.Remove(go);
				MarkDestroyed(go);
			}
			else if (obj is Component c)
			{
				c._destroyed = true;
				c.gameObject._components.Remove(c);
			}
			else
			{
				obj._destroyed = true;
			}
		}
		#endregion

		#region prefabs and Instantiate
		/// <summary>The prefab asset registered under this path, built once outside any scene.</summary>
		internal static GameObject LoadPrefab(string path)
		{
			if (_Prefabs.TryGetValue(path, out GameObject prefab))
				return prefab;
			if (!_PrefabBuilders.TryGetValue(path, out Func<GameObject> builder))
				return null;
			_BuildingAsset++;
			try
			{
				prefab = builder();
			}
			finally
			{
				_BuildingAsset--;
			}
			_Prefabs[path] = prefab;
			return prefab;
		}

		/// <summary>
		/// Clones the whole tree; Awake runs once the clone exists. A component original returns
		/// the clone's matching component.
		/// </summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component, Component)>();
			_Deferring++;
			GameObject clone;
			try
			{
				clone = CloneTree(source, null, map, pairs);
				foreach ((Component from, Component to) in pairs)
					CopyFields(from, to, map);
				clone.name = source.name + "(Clone)";
				if (position.HasValue)
				{
					clone.transform.position = position.Value;
					clone.transform.rotation = rotation.Value;
				}
			}
			finally
			{
				_Deferring--;
			}
			if (_Deferring == 0)
				FlushAwake();
			return original is GameObject ? clone : map[original];
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			go._activeSelf = source._activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent is not null)
				go.transform.SetParent(parent, false);
			go.transform._localPosition = source.transform._localPosition;
			go.transform._localRotation = source.transform._localRotation;
			go.transform._localScale = source.transform._localScale;
			foreach (Component c in source._components)
			{
				if (c is Transform || c._destroyed)
					continue;
				Component copy = go.AddComponent(c.GetType());
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (Transform child in source.transform._children.ToArray())
				CloneTree(child.gameObject, go.transform, map, pairs);
			return go;
		}

		private static bool IsStubType(Type t) => t.Assembly == typeof(Engine).Assembly || t.Assembly.GetName().Name == "NGUI";

		/// <summary>
		/// Unity's serializer: a script's public fields (and the whole state of the engine's own
		/// components), with serializable classes, lists and arrays copied deep and references into
		/// the cloned tree pointed at the clone.
		/// </summary>
		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool stub = IsStubType(t);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Unity also copies private fields marked SerializeField and skips public ones
					// marked NonSerialized. For a game script, this stub looks only at whether the
					// field is public, so neither attribute changes what the clone gets.
					if (f.IsInitOnly || (!stub && !f.IsPublic))
						continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case null:
					return null;
				case Object o:
					return map.TryGetValue(o, out Object mapped) ? mapped : o;
				case Array array:
					var arrayCopy = (Array)array.Clone();
					for (int i = 0; i < array.Length; i++)
						arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
					return arrayCopy;
				case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var listCopy = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in list)
						listCopy.Add(CopyValue(item, map));
					return listCopy;
			}
			Type type = value.GetType();
			// A value of a type Unity doesn't serialize, such as a Dictionary, comes back here as
			// the same reference, so the clone and its source share it. In Unity the clone keeps
			// what its own field initializer gave.
			if (!IsSerializableClass(type))
				return value;
			object copy = Activator.CreateInstance(type);
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				f.SetValue(copy, CopyValue(f.GetValue(value), map));
			return copy;
		}

		private static bool IsSerializableClass(Type t) =>
			t.IsClass && !t.IsArray && !t.IsGenericType && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false)
			&& !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;

		/// <summary>
		/// A new script's public fields of a serializable class get new instances, and so do the
		/// empty slots of its arrays of such classes, as Unity's serializer gives them.
		/// </summary>
		private static void ApplySerializationRule(MonoBehaviour mb)
		{
			foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (IsSerializableClass(f.FieldType))
				{
					if (f.GetValue(mb) is null)
						f.SetValue(mb, Activator.CreateInstance(f.FieldType));
				}
				else if (f.FieldType.IsArray && IsSerializableClass(f.FieldType.GetElementType()) && f.GetValue(mb) is Array array)
				{
					for (int i = 0; i < array.Length; i++)
						if (array.GetValue(i) is null)
							array.SetValue(Activator.CreateInstance(f.FieldType.GetElementType()), i);
				}
			}
		}
		#endregion

		#region scenes
		internal static void RequestLoad(string name) => _PendingScene = name;

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the named scene.</summary>
		public static void LoadScene(string name)
		{
			if (!_SceneBuilders.TryGetValue(name, out Action builder))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject root in _Roots.ToArray())
				if (!root._keepOnLoad)
					DestroyNow(root);
			Application.loadedLevelName = name;
			_Deferring++;
			try
			{
				builder();
			}
			finally
			{
				_Deferring--;
			}
			if (_Deferring == 0)
				FlushAwake();
			SceneLoaded?.Invoke(name);
		}
		#endregion

		#region messages
		private static readonly Dictionary<(Type, string), MethodInfo> _Methods = new Dictionary<(Type, string), MethodInfo>();

		private static MethodInfo FindMethod(Type type, string name)
		{
			if (_Methods.TryGetValue((type, name), out MethodInfo method))
				return method;
			for (Type t = type; t != null && method == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						method = m;
						break;
					}
			_Methods[(type, name)] = method;
			return method;
		}

		/// <summary>Calls the named method if the behaviour has one; passes the value where it takes an argument.</summary>
		internal static object CallMethod(MonoBehaviour mb, string name, object value)
		{
			MethodInfo method = FindMethod(mb.GetType(), name);
			if (method == null)
				return null;
			// Unity catches an exception thrown inside a script's message, logs it and goes on
			// with the frame. Here it is rethrown with its own stack trace, so it propagates out
			// of whichever engine call sent the message.
			try
			{
				return method.Invoke(mb, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
		#endregion

		#region coroutines and invokes
		private enum Phase { Start, Fixed, Update, EndOfFrame }

		private static Phase _Phase = Phase.Start;

		private sealed class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public object Wait;
			public int YieldFrame;
			public int YieldFixedStep;
			public Phase YieldPhase;
			public double ResumeAt;
		}

		private sealed class InvokeEntry
		{
			public MonoBehaviour Owner;
			public string Method;
			public double Next;
			public float Rate;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator enumerator)
		{
			var routine = new Routine { Owner = owner, Body = enumerator };
			_Routines.Add(routine);
			Step(routine);
			return new Coroutine();
		}

		/// <summary>Runs the routine to its next yield and records what it waits for.</summary>
		private static void Step(Routine routine)
		{
			if (!routine.Body.MoveNext())
			{
				_Routines.Remove(routine);
				return;
			}
			object current = routine.Body.Current;
			routine.Wait = current;
			routine.YieldFrame = frameCount;
			routine.YieldFixedStep = _FixedSteps;
			routine.YieldPhase = _Phase;
			if (current is WaitForSeconds wait)
				routine.ResumeAt = Time._Time + wait._Seconds;
		}

		private static bool Ready(Routine r, Phase phase)
		{
			switch (r.Wait)
			{
				case WaitForFixedUpdate _:
					return phase == Phase.Fixed && _FixedSteps > r.YieldFixedStep;
				case WaitForEndOfFrame _:
					return phase == Phase.EndOfFrame && (frameCount > r.YieldFrame || r.YieldPhase != Phase.EndOfFrame);
			}
			if (phase != Phase.Update)
				return false;
			switch (r.Wait)
			{
				case WaitForSeconds _:
					return Time._Time >= r.ResumeAt - 1e-6;
				case AsyncOperation op:
					return op.isDone;
				default:
					return frameCount > r.YieldFrame;
			}
		}

		private static void ResumeRoutines(Phase phase)
		{
			_Phase = phase;
			foreach (Routine r in _Routines.ToArray())
			{
				if (!_Routines.Contains(r))
					continue;
				if (r.Owner._destroyed || !r.Owner.gameObject.activeInHierarchy)
				{
					_Routines.Remove(r);
					continue;
				}
				if (Ready(r, phase))
					Step(r);
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate) =>
			_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Next = Time._Time + time, Rate = rate });

		private static void RunInvokes()
		{
			foreach (InvokeEntry entry in _Invokes.ToArray())
			{
				if (!_Invokes.Contains(entry))
					continue;
				if (entry.Owner._destroyed)
				{
					_Invokes.Remove(entry);
					continue;
				}
				if (Time._Time < entry.Next - 1e-6)
					continue;
				if (entry.Rate < 0f)
					_Invokes.Remove(entry);
				else
					entry.Next += Math.Max(entry.Rate, 1e-4f);
				CallMethod(entry.Owner, entry.Method, null);
			}
		}
		#endregion

		#region frame loop
		private static bool Live(MonoBehaviour mb) => !mb._destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

		/// <summary>Starts every behaviour that is awake and live but not yet started, in the order they were created.</summary>
		public static void RunStarts()
		{
			for (int i = 0; i < _Behaviours.Count; i++)
			{
				MonoBehaviour mb = _Behaviours[i];
				if (!mb._started && mb._awoken && Live(mb))
				{
					mb._started = true;
					CallMethod(mb, "Start", null);
				}
			}
		}

		private static void RunAll(string method)
		{
			foreach (MonoBehaviour mb in _Behaviours.ToArray())
				if (mb._started && Live(mb))
					CallMethod(mb, method, null);
		}

		/// <summary>
		/// One frame: fixed steps for the scaled time that passed (FixedUpdate, physics, coroutines
		/// waiting on WaitForFixedUpdate), then Update, Invoke timers, coroutines, LateUpdate,
		/// WaitForEndOfFrame, pending destroys and a pending scene load.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			_Phase = Phase.Start;
			RunStarts();
			// Every frame counts as exactly FrameTime of unscaled time, where Unity measures the
			// real time the frame took. No limit like Unity's maximum allowed timestep caps how
			// many fixed steps one frame catches up.
			_FixedAccumulator += FrameTime * Time.timeScale;
			while (_FixedAccumulator >= Time.fixedDeltaTime - 1e-6)
			{
				_FixedAccumulator -= Time.fixedDeltaTime;
				_Phase = Phase.Fixed;
				Time._InFixedStep = true;
				RunStarts();
				RunAll("FixedUpdate");
				Physics.Step();
				_FixedSteps++;
				ResumeRoutines(Phase.Fixed);
				Time._InFixedStep = false;
			}
			Time.Advance(FrameTime);
			_Phase = Phase.Update;
			RunStarts();
			RunAll("Update");
			RunInvokes();
			foreach (AsyncOperation op in _Loads.ToArray())
				op.Advance();
			ResumeRoutines(Phase.Update);
			RunAll("LateUpdate");
			ResumeRoutines(Phase.EndOfFrame);
			foreach (Object obj in _PendingDestroy.ToArray())
				DestroyNow(obj);
			_PendingDestroy.Clear();
			_Behaviours.RemoveAll(b => b._destroyed);
			_Colliders.RemoveAll(c => c._destroyed);
			_Bodies.RemoveAll(b => b._destroyed);
			Input.EndFrame();
			if (_PendingScene != null)
			{
				string scene = _PendingScene;
				_PendingScene = null;
				LoadScene(scene);
				foreach (AsyncOperation op in _Loads.ToArray())
					if (op._SceneName == scene)
					{
						op.isDone = true;
						_Loads.Remove(op);
					}
			}
		}

		/// <summary>Runs frames until the given seconds of game time have passed.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++)
				Frame();
		}
		#endregion
	}
}
