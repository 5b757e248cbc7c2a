// Stand-in for the rest of the Unity engine's API that the scripts call: values, time, screen, camera,
// colliders, sound, particles, sprites, application and the attributes. What a player would see or
// hear beyond the screen is one Debug.Log line.
using System;
using System.Net;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		/// <summary>
		/// Exact comparison in this stub, unlike Unity, whose == treats vectors that are
		/// approximately equal as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).x == 0f && (a - b).y == 0f && (a - b).z == 0f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return (x, y, z).GetHashCode(); }
		/// <summary>
		/// Prints only x and y with up to two decimals, unlike Unity, which also prints z.
		/// </summary>
		public override string ToString() { return FormattableString.Invariant($"({x:0.##}, {y:0.##})"); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public static bool operator ==(Rect a, Rect b) { return (a.x, a.y, a.width, a.height) == (b.x, b.y, b.width, b.height); }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect r && this == r; }
		public override int GetHashCode() { return (x, y, width, height).GetHashCode(); }
		public override string ToString() { return FormattableString.Invariant($"({x:0.###}, {y:0.###}, {width:0.###}, {height:0.###})"); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Debug.Log("open " + url);
		}

		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent<Camera>() != null && go.GetComponent<Camera>().enabled) return go.GetComponent<Camera>();
				return null;
			}
		}

		/// <summary>For an orthographic camera: world units to pixels of its part of the screen.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float w = rect.width * Screen.width, h = rect.height * Screen.height, size = orthographicSize * 2f;
			Vector3 d = p - transform.position;
			return new Vector3(rect.x * Screen.width + (d.x / (size * w / h) + 0.5f) * w, rect.y * Screen.height + (d.y / size + 0.5f) * h, d.z);
		}
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("play " + clip.name);
		}

		public void Stop()
		{
			if (isPlaying) Debug.Log("stop " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip sound)
		{
			// Unity still plays a one-shot when muted or at zero listener volume, only silently;
			// this stub logs nothing in either case.
			if (!mute && AudioListener.volume > 0f) Debug.Log("sound " + sound.name);
		}
	}

	public class ParticleEmitter : Component
	{
		bool emitting;

		public bool emit
		{
			get { return emitting; }
			set
			{
				if (value && !emitting) Emit();
				emitting = value;
			}
		}

		public void Emit()
		{
			Debug.Log("particles " + name);
		}
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menu)
		{
		}
	}
}
