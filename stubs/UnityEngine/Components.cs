// Stand-in for the Unity engine (not Unity itself): the built-in components that the game's scripts use.
// Nothing is drawn or heard, and physics has no collision detection: the host reports contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Plays no clips: it keeps what was last set, for the host to read.
	/// </summary>
	public class Animator : Behaviour
	{
		public string lastTrigger;
		public Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetTrigger(string name)
		{
			lastTrigger = name;
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}
	}

	/// <summary>
	/// Mass 1 and no gravity: each physics step adds the forces since the last one to the velocity,
	/// then moves the object by the velocity.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		Vector2 force;

		public void AddForce(Vector2 force)
		{
			this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);
		}

		internal void Step()
		{
			velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
			force = new Vector2(0, 0);
			transform.position = transform.position + new Vector3(velocity.x, velocity.y, 0) * Time.deltaTime;
		}
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset;
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public class EdgeCollider2D : Collider2D
	{
	}

	public class SpriteRenderer : Behaviour
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float level;

		public float volume
		{
			get { return level; }
			set { level = Math.Clamp(value, 0f, 1f); }
		}

		public void Play()
		{
			// No sound device: the clip and volume are all there is.
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The enabled camera tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Host.scene)
				{
					Camera c = o.GetComponent<Camera>();
					if (c != null && c.enabled && o.activeSelf && o.CompareTag("MainCamera"))
					{
						return c;
					}
				}
				return null;
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
	}
}
