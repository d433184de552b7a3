// Part of the plain Unity engine stand-in (not Unity): sound, animation, effects, GUI and resources keep only their
// state (no device, no renderer); Resources reads PNGs from the Resources folder beside the build.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine {
	public class AudioClip : Object { }
	public class AudioSource : Behaviour {
		internal bool playing;
		internal List<AudioClip> oneShots = new List<AudioClip>();
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}
	public class AnimationClip : Object { }
	public class Animation : Behaviour {
		internal string playing;
		public void CrossFade(string animation, float fadeLength) { playing = animation; }
	}
	public class ParticleSystem : Component {
		public float startSpeed = 5;
		internal bool playing;
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}
	public class Light : Behaviour { public float intensity = 1; }
	public class TextMesh : Component { public string text; }
	public class Renderer : Component { }
	public class Sprite : Object { }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class GUITexture : Behaviour { public Rect pixelInset; }

	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture { }
	public class GUIStyleState { public Texture2D background; }
	public class GUIStyle { public GUIStyleState active = new GUIStyleState(); }
	public class GUISkin : Object { public GUIStyle button = new GUIStyle(); }

	public static class GUI {
		public static GUISkin skin;
		public static void DrawTexture(Rect position, Texture image) { }
		/// <summary>True when a click this frame falls in the rect (GUI y runs from the top).</summary>
		public static bool Button(Rect position, string text) {
			// This reports true on the frame the left button goes down, and it draws nothing, so
			// the text is ignored. Unity's GUI.Button draws the button and reports the click only
			// when the button is released over it.
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class Resources {
		public static Object Load(string path, Type systemTypeInstance) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			byte[] png = File.ReadAllBytes(file);
			Texture2D texture = new Texture2D { name = Path.GetFileName(path), width = Png.Int(png, 16), height = Png.Int(png, 20) };
			if (systemTypeInstance == typeof(GUISkin)) {
				GUISkin skin = new GUISkin { name = texture.name };
				skin.button.active.background = texture;
				return skin;
			}
			// Any requested type other than GUISkin gets this Texture2D back. Unity returns null
			// when the asset it finds is not of the requested type.
			return texture;
		}
	}

	static class Png {
		internal static int Int(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
		static byte[] Big(uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
		static uint Crc(IEnumerable<byte> data) {
			uint c = 0xFFFFFFFF;
			foreach (byte b in data) { c ^= b; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
			return ~c;
		}
		static void Chunk(Stream s, string type, byte[] data) {
			byte[] body = type.Select(ch => (byte)ch).Concat(data).ToArray();
			s.Write(Big((uint)data.Length), 0, 4); s.Write(body, 0, body.Length); s.Write(Big(Crc(body)), 0, 4);
		}
		/// <summary>A blank (black) RGB image of the given size.</summary>
		internal static byte[] Blank(int width, int height) {
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true)) z.Write(new byte[(width * 3 + 1) * height], 0, (width * 3 + 1) * height);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			Chunk(png, "IHDR", Big((uint)width).Concat(Big((uint)height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
	}
}

namespace UnityEngine.UI {
	public class Slider : MonoBehaviour {
		float _value;
		public float minValue = 0, maxValue = 1;
		public float value { get { return _value; } set { _value = Mathf.Clamp(value, minValue, maxValue); } }
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour {
		public static EventSystem current { get { return Engine.Live().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<EventSystem>()).FirstOrDefault(e => e); } }
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
	}
}
