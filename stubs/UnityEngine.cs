// Stand-in for Unity's UnityEngine library: the engine's objects, components and values that src/
// and the start call, with Unity's names and signatures. Nothing is drawn or played: what would
// be seen or heard is printed (see Host.cs for the frame loop that drives the scripts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private static int lastId;
		private readonly int id = ++lastId;
		private string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public int GetInstanceID()
		{
			return id;
		}

		/// <summary>
		/// Only a null reference gives false here; Unity also gives false for an object that has
		/// been destroyed.
		/// </summary>
		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null);
		}

		/// <summary>
		/// Only a GameObject can be copied here, and anything else fails the cast; Unity's
		/// Instantiate also copies a component together with its object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = source.Copy(source.name + "(Clone)", null, position - source.transform.position);
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private readonly Transform ownTransform;

		public GameObject(string name)
		{
			this.name = name;
			active = true;
			ownTransform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool active { get; set; }

		public Transform transform
		{
			get { return ownTransform; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
					return (T)component;
			}
			return null;
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(type, found);
			return found.ToArray();
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject candidate in Host.objects)
			{
				if (candidate.active && candidate.name == name)
					return candidate;
			}
			return null;
		}

		private void Collect(Type type, List<Component> found)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component))
					found.Add(component);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Collect(type, found);
		}

		internal GameObject Copy(string copyName, Transform parent, Vector3 offset)
		{
			GameObject copy = new GameObject(copyName);
			copy.active = active;
			copy.transform.position = transform.position + offset;
			copy.transform.rotation = transform.rotation;
			copy.transform.parent = parent;
			foreach (Component component in components)
			{
				if (!(component is Transform))
					component.CopyTo(copy);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(child.name, copy.transform, offset);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return gameObject.renderer; }
		}

		public AudioSource audio
		{
			get { return gameObject.audio; }
		}

		public GUIText guiText
		{
			get { return gameObject.GetComponent<GUIText>(); }
		}

		public ParticleEmitter particleEmitter
		{
			get { return gameObject.GetComponent<ParticleEmitter>(); }
		}

		internal void CopyTo(GameObject owner)
		{
			// Fields are copied as they are, so a reference to another object or component in the
			// original still points there; Unity points such references at the matching copies.
			Component copy = (Component)Activator.CreateInstance(GetType());
			for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					field.SetValue(copy, field.GetValue(this));
			}
			copy.gameObject = owner;
			owner.components.Add(copy);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Host.StartRoutine(this, routine);
			return new Coroutine();
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		public void Invoke(string methodName, float time)
		{
			Host.AddTimer(this, methodName, time);
		}

		public static void print(object message)
		{
			Host.Say(message == null ? "Null" : message.ToString());
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 position { get; set; }

		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}
	}

	public class Renderer : Component
	{
		private Material ownMaterial;
		private Renderer materialOwner;

		public bool enabled { get; set; } = true;

		// Each renderer keeps a copy of its own, so that a copy made by Instantiate, or a change of
		// colour, never reaches another renderer's material.
		public Material material
		{
			get
			{
				if (ownMaterial != null && materialOwner != this)
				{
					ownMaterial = new Material(ownMaterial);
					materialOwner = this;
				}
				return ownMaterial;
			}
			set
			{
				ownMaterial = new Material(value);
				materialOwner = this;
			}
		}
	}

	public class Material : Object
	{
		public Material()
		{
			color = Color.white;
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
		}

		public Color color { get; set; }
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
	}

	public class ParticleEmitter : Component
	{
		private bool emitting;

		public bool emit
		{
			get { return emitting; }
			set
			{
				if (value && !emitting)
					Host.Say("particles: " + name + " at " + transform.position);
				emitting = value;
			}
		}
	}

	public class AudioClip : Object
	{
		internal WWW download;

		public float length { get; set; }

		public bool isReadyToPlay
		{
			get { return download == null || download.error == null; }
		}
	}

	public class AudioSource : Behaviour
	{
		private float end;

		public AudioClip clip { get; set; }

		public float volume { get; set; } = 1f;

		public bool isPlaying
		{
			get { return Time.time < end; }
		}

		public void Play()
		{
			if (clip == null)
				return;
			Host.Say("sound: " + clip.name + " at volume " + volume);
			end = Time.time + clip.length;
		}
	}

	public class Texture : Object
	{
	}

	public class MovieTexture : Texture
	{
		private bool started;
		private float end;

		public float duration { get; set; }

		public bool loop { get; set; }

		public bool isPlaying
		{
			get { return started && (loop || Time.time < end); }
		}

		public void Play()
		{
			if (isPlaying)
				return;
			Host.Say("movie: " + name);
			started = true;
			end = Time.time + duration;
		}
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static void Label(Rect position, string text)
		{
			Host.Draw("Label", position, text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Label(position, text);
		}

		public static void Box(Rect position, Texture image)
		{
			Host.Draw("Box", position, image ? image.name : "");
		}

		public static bool Button(Rect position, string text)
		{
			return Host.Draw("Button", position, text) != null;
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			return Host.Draw("TextField", position, text) ?? text;
		}

		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
		{
			string input = Host.Draw("SelectionGrid", position, texts[selected] + " of " + string.Join(", ", texts));
			int chosen = input == null ? -1 : System.Array.IndexOf(texts, input);
			return chosen >= 0 ? chosen : selected;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			float number;
			string input = Host.Draw("HorizontalSlider", position, value + " of " + leftValue + " to " + rightValue);
			return float.TryParse(input, out number) ? number : value;
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			return Host.Draw("Toggle", position, text + ": " + value) != null ? !value : value;
		}
	}

	public static class Screen
	{
		public static int width
		{
			// Fixed at 1024 by 768 here; Unity gives the size of the actual screen or window.
			get { return 1024; }
		}

		public static int height
		{
			get { return 768; }
		}
	}

	public static class Time
	{
		public static float time
		{
			get { return Host.ticks * Host.step; }
		}

		public static float deltaTime
		{
			get { return Host.step; }
		}

		public static float timeScale
		{
			// Always 1 here and it cannot be set, unlike Unity's timeScale.
			get { return 1f; }
		}
	}

	public static class Input
	{
		public static bool GetKeyDown(string name)
		{
			return Host.keys.Contains(name);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}
	}

	public static class Random
	{
		private static readonly System.Random numbers = new System.Random();

		public static int Range(int min, int max)
		{
			return min < max ? numbers.Next(min, max) : min;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public static Vector2 zero
		{
			get { return new Vector2(); }
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector4
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static implicit operator Color(Vector4 v)
		{
			return new Color(v.x, v.y, v.z, v.w);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity
		{
			get { return new Quaternion { w = 1f }; }
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return string.Format("(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f, 1f); }
		}

		public static Color grey
		{
			get { return new Color(0.5f, 0.5f, 0.5f, 1f); }
		}

		public static bool operator ==(Color lhs, Color rhs)
		{
			return lhs.r == rhs.r && lhs.g == rhs.g && lhs.b == rhs.b && lhs.a == rhs.a;
		}

		public static bool operator !=(Color lhs, Color rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object other)
		{
			return other is Color && this == (Color)other;
		}

		public override int GetHashCode()
		{
			return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}
}
