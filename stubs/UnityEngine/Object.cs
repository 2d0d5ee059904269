// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): plain C#, only the members that the game's scripts and the console player call.
// Lifecycle, scenes and messages are driven by Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;
		private string _name;

		public virtual string name { get => _name; set => _name = value; }

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a._destroyed, bNull = b is null || b._destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && _destroyed;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		public static Object Instantiate(Object original) => Engine.Instantiate(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position, rotation);

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.Destroy(obj);

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go._keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type) => Engine.FindObjectOfType(type);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool _isAsset;
		internal bool _keepOnLoad;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			_components.Add(transform);
			Engine.GameObjectCreated(this);
		}


		public Transform transform { get; }

		public GameObject gameObject => this;

		public bool activeSelf => _activeSelf;

		public bool activeInHierarchy => _activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
				return;
			bool wasActive = activeInHierarchy;
			_activeSelf = value;
			Engine.ActiveChanged(this, wasActive);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			_components.Add(component);
			Engine.ComponentAdded(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in _components)
				if (c is T found && !c._destroyed)
					return found;
			return default;
		}

		/// <summary>
		/// Calls the named method on every behaviour of this object that has it, with the value as
		/// its one argument where it takes one.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in _components.ToArray())
				if (c is MonoBehaviour mb && !c._destroyed)
					Engine.CallMethod(mb, methodName, value);
		}

		/// <summary>An active object by name, or by a path such as "a/b" whose parts are all active.</summary>
		public static GameObject Find(string name) => Engine.FindActive(name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public enum Space
	{
		World,
		Self
	}

	/// <summary>
	/// World position is the parent's position plus the parent's rotation applied to the local
	/// position; scale does not enter it.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Vector3 _localPosition;
		internal Quaternion _localRotation = Quaternion.identity;
		internal Vector3 _localScale = Vector3.one;
		internal Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();

		public Transform parent => _parent;

		/// <summary>Keeps the local position and rotation: every caller passes worldPositionStays false.</summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (_parent is not null)
				_parent._children.Remove(this);
			else
				Engine.RootChanged(gameObject, false);
			_parent = newParent;
			if (newParent is not null)
				newParent._children.Add(this);
			else
				Engine.RootChanged(gameObject, true);
		}

		public IEnumerator GetEnumerator() => _children.ToArray().GetEnumerator();

		public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
		public Quaternion localRotation { get => _localRotation; set => _localRotation = value; }
		public Vector3 localScale { get => _localScale; set => _localScale = value; }

		public Vector3 position
		{
			get => _parent is null ? _localPosition : _parent.position + _parent.rotation * _localPosition;
			set => _localPosition = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
		}

		public Quaternion rotation
		{
			get => _parent is null ? _localRotation : _parent.rotation * _localRotation;
			set => _localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => _localRotation.eulerAngles; set => _localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		/// <summary>A child by name or by a path such as "a/b", active or not.</summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current._children)
					if (child.name == part && !child._destroyed)
					{
						next = child;
						break;
					}
				if (next is null)
					return null;
				current = next;
			}
			return current;
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler(xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self)
				_localRotation = _localRotation * q;
			else
				rotation = q * rotation;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken;
		internal bool _started;

		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1f);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);

		/// <summary>Runs the named method of this behaviour as a coroutine.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			var routine = (IEnumerator)Engine.CallMethod(this, methodName, null);
			return StartCoroutine(routine);
		}

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public static void print(object message) => Debug.Log(message);
	}
}
