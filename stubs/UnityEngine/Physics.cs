// Stand-in for the Unity engine, not the engine: plain box physics, and the renderer, particle,
// audio and UI parts the game's scripts call, as devices that only print or mark what they did.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public struct Bounds
	{
		public Vector3 center, size;
	}

	/// <summary>The axis-aligned box of its object's position and scale.</summary>
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Bounds bounds { get { return new Bounds { center = transform.position, size = transform.localScale }; } }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	static class Physics
	{
		static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Moves each body by its velocity, then reports the pairs that start to overlap, where one of
		/// the two has a Rigidbody: a trigger gets OnTriggerEnter, else the bodies bounce on the axis
		/// of least overlap and both get OnCollisionEnter.
		/// </summary>
		internal static void Step()
		{
			Collider[] all = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();
			Rigidbody[] bodies = all.Select(c => c.GetComponent<Rigidbody>()).ToArray();
			foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
				rb.transform.position += rb.velocity * Time.deltaTime;
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
			{
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (bodies[i] == null && bodies[j] == null || a.gameObject == b.gameObject) continue;
					int axis = 0;
					Bounds boxA = a.bounds, boxB = b.bounds;
					Vector3 overlap = new Vector3();
					for (int k = 0; k < 3; k++)
					{
						overlap[k] = (Mathf.Abs(boxA.size[k]) + Mathf.Abs(boxB.size[k])) / 2 - Mathf.Abs(boxA.center[k] - boxB.center[k]);
						if (overlap[k] < overlap[axis]) axis = k;
					}
					if (overlap[axis] <= 0) continue;
					touching.Add((a, b));
					touching.Add((b, a));
					if (s_Touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Engine.SendAll(a.gameObject, "OnTriggerEnter", b);
						Engine.SendAll(b.gameObject, "OnTriggerEnter", a);
						continue;
					}
					Bounce(bodies[i], a, b, axis);
					Bounce(bodies[j], b, a, axis);
					Engine.SendAll(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
					Engine.SendAll(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
				}
			}
			s_Touching = touching;
		}

		// Sends the body away from the other collider along the axis.
		static void Bounce(Rigidbody body, Collider self, Collider other, int axis)
		{
			if (body == null) return;
			Vector3 v = body.velocity;
			v[axis] = Mathf.Abs(v[axis]) * Math.Sign(self.transform.position[axis] - other.transform.position[axis]);
			body.velocity = v;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		public void SetColor(string property, Color color) { m_Colors[property] = color; }
		public Color GetColor(string property) { return m_Colors.TryGetValue(property, out Color c) ? c : new Color(); }
	}

	/// <summary>Each renderer keeps its own material with the colours set on it.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		internal Material m_Material;
		public Material material
		{
			get { return m_Material ?? (m_Material = new Material()); }
			set { m_Material = value; }
		}
	}

	public class TrailRenderer : Renderer
	{
		public bool cleared;
		public void Clear() { cleared = true; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class AudioClip : Object { }

	/// <summary>The sound device's stand-in prints the clip's name.</summary>
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
