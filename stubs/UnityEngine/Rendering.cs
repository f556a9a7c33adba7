// Stand-in for the Unity engine's camera, renderers, textures, immediate-mode GUI, resources, audio and animation.
// Nothing is drawn or played: each records what the engine would show, play or animate.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
					if (c.enabled && c.tag == "MainCamera")
						return c;
				return null;
			}
		}

		float TanHalf
		{
			get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		}

		float Aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		/// <summary>
		/// The ray from the camera's position through the screen point, by the camera's perspective.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			// The ray starts at the camera's position, unlike Unity, where it starts on the near
			// clip plane.
			Vector3 local = new Vector3((2f * position.x / Screen.width - 1f) * TanHalf * Aspect, (2f * position.y / Screen.height - 1f) * TanHalf, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / (local.z * TanHalf * Aspect) + 1f) * 0.5f * Screen.width, (local.y / (local.z * TanHalf) + 1f) * 0.5f * Screen.height, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 local = new Vector3((2f * position.x / Screen.width - 1f) * TanHalf * Aspect * position.z, (2f * position.y / Screen.height - 1f) * TanHalf * position.z, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared = new Material();

		internal override Component CloneRaw(GameObject owner)
		{
			Renderer r = (Renderer)base.CloneRaw(owner);
			r.shared = new Material { color = shared.color };
			return r;
		}

		/// <summary>
		/// Gives the same object as sharedMaterial, unlike Unity, where reading material first
		/// makes this renderer its own copy of the shared material.
		/// </summary>
		public Material material
		{
			get { return shared; }
		}

		public Material sharedMaterial
		{
			get { return shared; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// Only the size is kept, unlike Unity's Texture2D, which also holds pixels that can be
		/// read and set.
		/// </summary>
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Reads the size from a PNG file's header.
		/// </summary>
		internal static Texture2D FromPng(string path)
		{
			byte[] b = File.ReadAllBytes(path);
			return new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]) { name = Path.GetFileNameWithoutExtension(path) };
		}

		/// <summary>
		/// Writes a white PNG of the given size.
		/// </summary>
		internal static void WriteBlankPng(string path, int width, int height)
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[width * 3 + 1];
				for (int i = 1; i < row.Length; i++)
					row[i] = 255;
				for (int y = 0; y < height; y++)
					z.Write(row, 0, row.Length);
			}
			using (BinaryWriter w = new BinaryWriter(File.Create(path)))
			{
				w.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
				Chunk(w, "IHDR", new byte[] { (byte)(width >> 24), (byte)(width >> 16), (byte)(width >> 8), (byte)width, (byte)(height >> 24), (byte)(height >> 16), (byte)(height >> 8), (byte)height, 8, 2, 0, 0, 0 });
				Chunk(w, "IDAT", raw.ToArray());
				Chunk(w, "IEND", new byte[0]);
			}
		}

		static void Chunk(BinaryWriter w, string type, byte[] data)
		{
			byte[] head = System.Text.Encoding.ASCII.GetBytes(type);
			w.Write(Big((uint)data.Length));
			w.Write(head);
			w.Write(data);
			uint crc = 0xFFFFFFFF;
			foreach (byte[] part in new[] { head, data })
				foreach (byte x in part)
				{
					crc ^= x;
					for (int k = 0; k < 8; k++)
						crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			w.Write(Big(crc ^ 0xFFFFFFFF));
		}

		static byte[] Big(uint v)
		{
			return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		}
	}

	public class Sprite : Object
	{
		public Rect rect;
		public Rect textureRect;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class EllipsoidParticleEmitter : Component
	{
		public float maxEmission;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState active = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
	}

	/// <summary>
	/// Draws nothing: DrawTexture is recorded, and Button reports the host's mouse button released this
	/// frame inside its rect (GUI rects count y from the top).
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image)
		{
			EngineHost.drawnTextures.Add(image);
		}

		public static bool Button(Rect position, string text)
		{
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	/// <summary>
	/// Loads PNGs from the Resources folder that ships beside the program; a GUISkin path gives a skin
	/// whose button backgrounds are that image.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			Texture2D texture = Texture2D.FromPng(file);
			if (systemTypeInstance != typeof(GUISkin))
				return texture;
			GUISkin skin = new GUISkin { name = texture.name };
			skin.button.active.background = texture;
			return skin;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public int playCount;
		public List<AudioClip> oneShots = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
			playCount++;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			oneShots.Add(clip);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public List<string> triggers = new List<string>();

		internal override Component CloneRaw(GameObject owner)
		{
			Animator a = (Animator)base.CloneRaw(owner);
			a.parameters = new Dictionary<string, object>(parameters);
			return a;
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public bool GetBool(string name)
		{
			object v;
			return parameters.TryGetValue(name, out v) && (bool)v;
		}

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}

		public float GetFloat(string name)
		{
			object v;
			return parameters.TryGetValue(name, out v) ? (float)v : 0f;
		}

		public void SetTrigger(string name)
		{
			// Triggers pile up in the list and are never consumed, unlike Unity, where a trigger
			// resets once a transition uses it.
			triggers.Add(name);
		}
	}

	public enum QueueMode
	{
		CompleteOthers = 0,
		PlayNow = 2
	}

	/// <summary>
	/// Records the clip playing and the clips queued after it; "" stands for the default clip.
	/// </summary>
	public class Animation : Behaviour
	{
		public string playing;
		public List<string> queue = new List<string>();

		public void Play()
		{
			Play(string.Empty);
		}

		public void Play(string animation)
		{
			playing = animation;
			queue.Clear();
		}

		public void CrossFade(string animation)
		{
			// Switches at once, unlike Unity, which blends into the clip over a fade length of 0.3
			// seconds by default.
			Play(animation);
		}

		public void PlayQueued(string animation, QueueMode queue)
		{
			if (queue == QueueMode.PlayNow)
				Play(animation);
			else
				this.queue.Add(animation);
		}
	}
}
