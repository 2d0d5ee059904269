using System;
using UnityEngine;

namespace Player
{
	/// <summary>Small helpers that the scene and prefab stand-ins are built with.</summary>
	internal static class Build
	{
		/// <summary>The object at the path under parent (a root object where parent is null), made where missing.</summary>
		public static Transform Node(Transform parent, string path, bool active = true)
		{
			// A null parent makes the first segment a lookup among the engine's root objects
			// instead of under a transform.
			Transform current = parent;
			foreach (string part in path.Split('/'))
			{
				Transform next = current != null ? current.Find(part) : FindRoot(part);
				if (next == null)
				{
					// A missing first segment with no parent stays unparented and so becomes a
					// root object. Deeper segments are parented with worldPositionStays false,
					// which keeps their local coordinates at defaults.
					next = new GameObject(part).transform;
					if (current != null)
						next.SetParent(current, false);
				}
				current = next;
			}
			// Only the last object of the path is deactivated. Passing true never re-activates an
			// object that is already inactive.
			if (!active)
				current.gameObject.SetActive(false);
			return current;
		}

		private static Transform FindRoot(string name)
		{
			// The first root with a matching name wins, so a later root with the same name cannot
			// be reached by path.
			foreach (GameObject root in Engine.Roots)
				if (root.name == name)
					return root.transform;
			return null;
		}

		public static Transform Node(Transform parent, string path, Vector3 localPosition)
		{
			Transform t = Node(parent, path);
			t.localPosition = localPosition;
			return t;
		}

		/// <summary>
		/// A new component is added on every call, even when the node already carries one of that
		/// type.
		/// </summary>
		public static T Add<T>(Transform parent, string path) where T : Component => Node(parent, path).gameObject.AddComponent<T>();

		public static UILabel Label(Transform parent, string path, string text = "")
		{
			UILabel label = Add<UILabel>(parent, path);
			label.text = text;
			return label;
		}

		/// <summary>A button whose OnClick runs the handler.</summary>
		public static Transform Button(Transform parent, string path, Action onClick, bool active = true)
		{
			Transform t = Node(parent, path);
			t.gameObject.AddComponent<UIButton>().onClick = onClick;
			if (!active)
				t.gameObject.SetActive(false);
			return t;
		}

		public static TweenPosition Slide(Transform parent, string path, Vector3 from, Vector3 to)
		{
			TweenPosition tween = Add<TweenPosition>(parent, path);
			tween.from = from;
			tween.to = to;
			// The object starts at the tween's from point, so it sits there before the tween
			// plays.
			tween.transform.localPosition = from;
			return tween;
		}

		public static TweenAlpha Fade(Transform parent, string path)
		{
			Transform t = Node(parent, path);
			// A node that already has a UIWidget keeps it and only gains the tween. Otherwise a
			// fully transparent sprite is added for the tween to fade in.
			if (t.GetComponent<UIWidget>() == null)
				t.gameObject.AddComponent<UISprite>().alpha = 0f;
			TweenAlpha tween = t.gameObject.AddComponent<TweenAlpha>();
			tween.from = 0f;
			tween.to = 1f;
			return tween;
		}

		/// <summary>A car body: a renderer with two materials of its own.</summary>
		public static Renderer Body(Transform parent, string path)
		{
			Renderer renderer = Add<Renderer>(parent, path);
			// New materials are made on each call, so no two bodies share paint. For example, the
			// path "Body" gives "Body paint 0" and "Body paint 1".
			renderer.sharedMaterials = new[] { new Material(path + " paint 0"), new Material(path + " paint 1") };
			return renderer;
		}
	}
}
