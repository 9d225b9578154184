// Stand-in for the Unity engine's built-in components and physics queries: Camera, colliders,
// Physics.Raycast and Physics2D.Raycast, Animator, AudioSource, renderers, TextMesh, and the uGUI
// Text, Button, Image and Canvas. No rendering, animation playback, sound or physics simulation:
// they keep the state the scripts set, and the raycasts compute their answer from the colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;

		/// <summary>The first active, enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.s_Objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c && c.enabled && go.activeInHierarchy && go.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		/// <summary>A screen point's z is its distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		/// <summary>For a host: the screen point over a world position.</summary>
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / halfWidth + 1) / 2 * Screen.width, ((w.y - c.y) / orthographicSize + 1) / 2 * Screen.height, w.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public class Collider : Behaviour
	{
		internal virtual bool Intersect(Ray ray, out float distance) { distance = 0; return false; }
	}

	/// <summary>An axis-aligned box: center and size scaled with the object.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override bool Intersect(Ray ray, out float distance)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(center, s);
			Vector3 half = Vector3.Scale(size, s) / 2;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i], lo = c[i] - Math.Abs(half[i]), hi = c[i] + Math.Abs(half[i]);
				if (d == 0)
				{
					if (o < lo || o > hi) return false;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (far < Math.Max(near, 0)) return false;
			distance = Math.Max(near, 0);
			return true;
		}
	}

	public class Collider2D : Behaviour
	{
		internal virtual bool OverlapPoint(Vector2 point) { return false; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset { get; set; }
		public Vector2 size { get; set; } = new Vector2(1, 1);

		internal override bool OverlapPoint(Vector2 point)
		{
			Vector3 s = transform.lossyScale, p = transform.position;
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
			return Math.Abs(point.x - cx) <= Math.Abs(size.x * s.x) / 2 && Math.Abs(point.y - cy) <= Math.Abs(size.y * s.y) / 2;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box collider of an active object along the ray within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float best = float.PositiveInfinity;
			foreach (GameObject go in Engine.s_Objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					Collider col = c as Collider;
					float d;
					if (col != null && col.enabled && col.Intersect(ray, out d) && d <= maxDistance && d < best)
					{
						best = d;
						hitInfo = new RaycastHit { collider = col, distance = d };
					}
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Physics2D
	{
		/// <summary>The enabled 2D collider of an active object under the point, nearest the camera
		/// (lowest z) first. Only the point is tested.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = default(RaycastHit2D);
			foreach (GameObject go in Engine.s_Objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					Collider2D col = c as Collider2D;
					if (col != null && col.enabled && col.OverlapPoint(origin)
						&& (hit.collider == null || go.transform.position.z < hit.collider.transform.position.z))
						hit = new RaycastHit2D { collider = col };
				}
			}
			return hit;
		}
	}

	/// <summary>Keeps its parameters; plays nothing.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
		Dictionary<string, int> m_Ints = new Dictionary<string, int>();

		public void SetBool(string name, bool value) { m_Bools[name] = value; }
		public bool GetBool(string name) { return m_Bools.ContainsKey(name) && m_Bools[name]; }
		public void SetInteger(string name, int value) { m_Ints[name] = value; }
		public int GetInteger(string name) { return m_Ints.ContainsKey(name) ? m_Ints[name] : 0; }
	}

	public class AudioClip : Object { }

	/// <summary>Keeps its clip and whether it plays, and records the one-shots played.</summary>
	public class AudioSource : Behaviour
	{
		/// <summary>For a host: every PlayClipAtPoint.</summary>
		public static List<AudioClip> playedAtPoint = new List<AudioClip>();

		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public List<AudioClip> oneShots { get; private set; } = new List<AudioClip>();

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { playedAtPoint.Add(clip); }
	}

	public class Renderer : Behaviour
	{
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = string.Empty;
	}

	public class Canvas : Behaviour { }

	public enum KeyCode { None = 0, Escape = 27 }

	public enum SystemLanguage
	{
		Belarusian, English, French, German, Indonesian, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Ukrainian, Unknown
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = string.Empty;
	}

	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Image : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}
}
