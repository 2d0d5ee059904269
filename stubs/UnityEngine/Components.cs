// Stand-in for Unity's built-in components (Camera, Renderer and Material, ParticleSystem, AudioClip
// and AudioSource) and its physics (BoxCollider, Rigidbody, Physics.Raycast, triggers), axis-aligned
// with rotation ignored: plain C#, only the members that the game's scripts and the console player
// call. Nothing is drawn and no sound is made.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float aspect = 1280f / 720f;
		public Color backgroundColor = Color.black;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		private Material[] _Materials = new Material[0];
		private bool _Instanced;

		/// <summary>The material assets, shared with every renderer that uses them.</summary>
		public Material[] sharedMaterials
		{
			get => (Material[])_Materials.Clone();
			set { _Materials = (Material[])value.Clone(); _Instanced = false; }
		}

		/// <summary>This renderer's own copies of its materials, made on first use.</summary>
		public Material[] materials
		{
			get
			{
				if (!_Instanced)
				{
					_Instanced = true;
					for (int i = 0; i < _Materials.Length; i++)
						_Materials[i] = new Material(_Materials[i].name + " (Instance)") { color = _Materials[i].color };
				}
				return (Material[])_Materials.Clone();
			}
		}
	}

	/// <summary>Alive for its duration of scaled time after it starts.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1f;
		internal float _StartTime;
		public bool IsAlive() => Time.time - _StartTime < duration;
	}

	/// <summary>A blank clip: silence of the given length.</summary>
	public class AudioClip : Object
	{
		public readonly float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		private bool _Playing;
		private float _PlayedAt;

		/// <summary>A looping clip plays until stopped; another for its length. With no clip nothing plays.</summary>
		public bool isPlaying => _Playing && clip != null && (loop || Time.unscaledTime - _PlayedAt < clip.length);

		public void Play()
		{
			_Playing = true;
			_PlayedAt = Time.unscaledTime;
		}

		public void Stop() => _Playing = false;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual bool Bounds(out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
			return false;
		}
	}

	/// <summary>Fills position + center ± size / 2; rotation and scale are ignored.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override bool Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position + center;
			min = c - size * 0.5f;
			max = c + size * 0.5f;
			return true;
		}
	}

	/// <summary>Each physics step moves a body that is not kinematic by velocity times the fixed step.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		private static HashSet<(Collider, Collider)> _Touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() => _Touching = new HashSet<(Collider, Collider)>();

		private static bool Live(Collider c) => c.enabled && !c._destroyed && c.gameObject.activeInHierarchy;

		/// <summary>
		/// The nearest enabled collider on an active object whose layer is in the mask, leaving out
		/// colliders that hold the origin.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Engine._Colliders)
			{
				if (!Live(c) || (layerMask & (1 << c.gameObject.layer)) == 0 || !c.Bounds(out Vector3 min, out Vector3 max))
					continue;
				if (Inside(origin, min, max))
					continue;
				if (Hit(origin, dir, min, max, out float distance) && distance <= maxDistance && distance < best)
				{
					best = distance;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		private static bool Inside(Vector3 p, Vector3 min, Vector3 max) =>
			p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;

		private static bool Hit(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float distance)
		{
			float near = 0f, far = float.MaxValue;
			distance = 0f;
			if (!Slab(o.x, d.x, min.x, max.x, ref near, ref far) || !Slab(o.y, d.y, min.y, max.y, ref near, ref far) || !Slab(o.z, d.z, min.z, max.z, ref near, ref far))
				return false;
			distance = near;
			return true;
		}

		private static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-6f)
				return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			if (t1 > t2)
				(t1, t2) = (t2, t1);
			near = Math.Max(near, t1);
			far = Math.Min(far, t2);
			return near <= far;
		}

		private static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax) =>
			aMin.x <= bMax.x && aMax.x >= bMin.x && aMin.y <= bMax.y && aMax.y >= bMin.y && aMin.z <= bMax.z && aMax.z >= bMin.z;

		/// <summary>
		/// Moves the bodies, then tells both objects of every overlapping pair with a trigger in it:
		/// OnTriggerEnter on the first step, OnTriggerStay while they overlap, OnTriggerExit when they part.
		/// </summary>
		internal static void Step()
		{
			foreach (Rigidbody body in Engine._Bodies.ToArray())
				if (!body._destroyed && !body.isKinematic && body.gameObject.activeInHierarchy)
					body.transform.position += body.velocity * Time.fixedDeltaTime;

			var live = new List<(Collider c, Vector3 min, Vector3 max)>();
			foreach (Collider c in Engine._Colliders)
				if (Live(c) && c.Bounds(out Vector3 min, out Vector3 max))
					live.Add((c, min, max));
			var touching = new HashSet<(Collider, Collider)>();
			var events = new List<(string, Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					var a = live[i];
					var b = live[j];
					if (!(a.c.isTrigger || b.c.isTrigger) || !Overlap(a.min, a.max, b.min, b.max))
						continue;
					var pair = (a.c, b.c);
					touching.Add(pair);
					events.Add((_Touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter", a.c, b.c));
				}
			foreach (var pair in _Touching)
				if (!touching.Contains(pair) && !pair.Item1._destroyed && !pair.Item2._destroyed)
					events.Add(("OnTriggerExit", pair.Item1, pair.Item2));
			_Touching = touching;
			foreach ((string message, Collider a, Collider b) in events)
			{
				a.gameObject.SendMessage(message, b);
				b.gameObject.SendMessage(message, a);
			}
		}
	}
}
