// Stand-in for Unity's Resources and its assets: src/Resources holds PNG files (Texture2D, or Sprite
// when asked; the size is read from the header) and WAV files (AudioClip; the length is read from the
// header). Rendering is not done: a texture read from the screen is blank, and EncodeToPNG writes its
// pixels as a real PNG.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static string Root => Path.Combine(Application.dataPath, "Resources");

		public static Object Load(string path) => Load(path, typeof(Object));

		public static Object Load(string path, Type type)
		{
			var dir = Path.GetDirectoryName(Path.Combine(Root, path));
			if (!Directory.Exists(dir)) return null;
			var file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
			if (file == null) return null;
			var asset = Read(file, path);
			if (type == typeof(Sprite) && asset is Texture2D t) return new Sprite { name = t.name, texture = t };
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		public static Object[] LoadAll(string path)
		{
			var dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta")).OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
				.Select(f => Read(f, path + "/" + Path.GetFileNameWithoutExtension(f))).Where(a => a != null).ToArray();
		}

		static Object Read(string file, string path)
		{
			var bytes = File.ReadAllBytes(file);
			var name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".png":
					return new Texture2D(BigEndian(bytes, 16), BigEndian(bytes, 20)) { name = name, path = path };
				case ".wav":
					return new AudioClip { name = name, path = path, length = WavLength(bytes) };
				default:
					return null;
			}
		}

		static int BigEndian(byte[] b, int at) => (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];

		static float WavLength(byte[] b)
		{
			int byteRate = 0;
			for (int at = 12; at + 8 <= b.Length; )
			{
				var id = System.Text.Encoding.ASCII.GetString(b, at, 4);
				var size = BitConverter.ToInt32(b, at + 4);
				if (id == "fmt ") byteRate = BitConverter.ToInt32(b, at + 16);
				if (id == "data") return byteRate == 0 ? 0 : (float)size / byteRate;
				at += 8 + size + (size & 1);
			}
			return 0;
		}
	}

	public class Texture : Object
	{
		/// The resource path the texture was loaded from, for what the GUI drew.
		public string path;
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { RGB24 = 3 }

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		/// Copies a rectangle of the active render texture: a blank picture, as nothing is rendered here.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
			for (int y = 0; y < (int)source.height && destY + y < height; y++)
				for (int x = 0; x < (int)source.width && destX + x < width; x++)
					pixels[(destY + y) * width + destX + x] = Color.black;
		}

		public void Apply() { }

		/// The pixels as an 8-bit RGB PNG.
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					var c = pixels[y * width + x];
					raw.WriteByte(ToByte(c.r));
					raw.WriteByte(ToByte(c.g));
					raw.WriteByte(ToByte(c.b));
				}
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new byte[13];
			WriteBigEndian(header, 0, (uint)width);
			WriteBigEndian(header, 4, (uint)height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			var data = new MemoryStream();
			using (var z = new ZLibStream(data, CompressionLevel.Optimal, true)) raw.WriteTo(z);
			Chunk(png, "IDAT", data.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte ToByte(float v) => (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255);

		static void WriteBigEndian(byte[] b, int at, uint v)
		{
			b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
		}

		static void Chunk(Stream png, string type, byte[] data)
		{
			var head = new byte[8];
			WriteBigEndian(head, 0, (uint)data.Length);
			System.Text.Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			png.Write(head);
			png.Write(data);
			var crc = new byte[4];
			WriteBigEndian(crc, 0, Crc(head.Skip(4).Concat(data)));
			png.Write(crc);
		}

		static uint Crc(System.Collections.Generic.IEnumerable<byte> bytes)
		{
			uint c = 0xFFFFFFFF;
			foreach (var b in bytes)
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return c ^ 0xFFFFFFFF;
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;

		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
	}

	public class AudioClip : Object
	{
		public string path;
		public float length;
	}
}
