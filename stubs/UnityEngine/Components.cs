// Stand-in for the Unity engine (not Unity's code): rendering, sound, animation and physics components.
// They keep their values and do nothing more; Rigidbody2D.velocity moves its object each frame, and
// Physics2D.OverlapPoint tests the box colliders' rectangles (there is no physics simulation).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Rect textureRect;
	}
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public Color backgroundColor;
		public static Camera main
		{
			get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera") && c.isActiveAndEnabled); }
		}
		/// <summary>Orthographic: the screen's centre is the camera's position, its height 2 * orthographicSize.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2f * orthographicSize / Screen.height;
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
		}
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void PlayInFixedTime(int stateNameHash) { parameters["state"] = stateNameHash; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Pause(bool withChildren) { isPlaying = false; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
		internal virtual bool Contains(Vector2 p) { return false; }
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override bool Contains(Vector2 p)
		{
			var c = transform.position;
			var s = Vector3.Scale(transform.lossyScale, size);
			return Mathf.Abs(p.x - c.x) <= Mathf.Abs(s.x) / 2f && Mathf.Abs(p.y - c.y) <= Mathf.Abs(s.y) / 2f;
		}
	}
	public struct ContactPoint2D
	{
		public Vector2 normal;
	}
	public class Collision2D
	{
		public ContactPoint2D[] contacts = new ContactPoint2D[0];
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point)
		{
			return Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.enabled && c.Contains(point));
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
	}
	public class Text : Graphic
	{
		public string text = "";
	}
	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}
	public class Button : Behaviour
	{
		public bool interactable = true;
	}
	public class Scrollbar : Behaviour
	{
		public float value;
	}
	public class CanvasScaler : Behaviour
	{
		public float matchWidthOrHeight;
	}
}
