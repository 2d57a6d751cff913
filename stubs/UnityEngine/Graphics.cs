// Stand-in for the Unity engine's GUI elements, textures, materials and physics components, with
// only the members that src/ calls. No renderer: the host's show command prints what they hold.
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public readonly int width, height;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>A real PNG of the texture's size, with blank (black) pixels.</summary>
		public byte[] EncodeToPNG ()
		{
			var pixels = new MemoryStream ();
			using (var zlib = new ZLibStream (pixels, CompressionLevel.Fastest, true)) {
				var row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++)
					zlib.Write (row, 0, row.Length);
			}
			var png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new MemoryStream ();
			header.Write (BigEndian (width), 0, 4);
			header.Write (BigEndian (height), 0, 4);
			header.Write (new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
			Chunk (png, "IHDR", header.ToArray ());
			Chunk (png, "IDAT", pixels.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		static byte[] BigEndian (int value)
		{
			return new [] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
		}

		static void Chunk (Stream png, string type, byte[] data)
		{
			var typed = new byte[4 + data.Length];
			System.Text.Encoding.ASCII.GetBytes (type).CopyTo (typed, 0);
			data.CopyTo (typed, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in typed) {
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			png.Write (BigEndian (data.Length), 0, 4);
			png.Write (typed, 0, typed.Length);
			png.Write (BigEndian ((int)~crc), 0, 4);
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = Color.white;

		/// <summary>The rectangle in pixels: position and scale are fractions of the screen.</summary>
		public Rect GetScreenRect ()
		{
			var t = transform;
			return new Rect (t.position.x * Screen.width + pixelInset.x, t.position.y * Screen.height + pixelInset.y,
				pixelInset.width + t.localScale.x * Screen.width, pixelInset.height + t.localScale.y * Screen.height);
		}
	}

	public class GUIText : Behaviour
	{
	}

	public class Font : Object
	{
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle ();
		public GUIStyle box = new GUIStyle ();
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color;
	}

	public enum EventType
	{
		MouseDown,
		MouseUp,
		Repaint,
		Layout
	}

	/// <summary>The GUI event that the current OnGUI call handles.</summary>
	public class Event
	{
		public static Event current;
		public EventType type;
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		Material shared, instance;

		/// <summary>Like the engine's: reading it gives this renderer's own copy, named "NAME (Instance)".</summary>
		public Material material {
			get {
				if (instance == null && shared != null)
					instance = new Material { name = shared.name + " (Instance)" };
				return instance;
			}
			set {
				shared = value;
				instance = null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;

		public void AddRelativeForce (float x, float y, float z)
		{
			Engine.Print ("[force] " + name + " " + new Vector3 (x, y, z));
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}
}
