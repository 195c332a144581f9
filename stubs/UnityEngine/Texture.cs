// Stand-in for the Unity engine's textures: Texture2D (pixels, ReadPixels from RenderTexture.active or the
// screen, JPEG/PNG coding through StbImageSharp and StbImageWriteSharp), RenderTexture and Graphics.Blit.
// A Texture2D holds its memory until it is destroyed; the screen is readable only once the frame is drawn.
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
		public FilterMode filterMode;
		// Row by row from the bottom left, as Unity's GetPixels gives them.
		internal Color[] pixels;
	}

	public class Texture2D : Texture
	{
		/// <summary>Texture2Ds made and not yet destroyed.</summary>
		internal static int live;

		public Texture2D(int width, int height) { live++; Resize(width, height); }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			return true;
		}

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, pixels.Length); }
		public void Apply() { }

		/// <summary>Copies a rectangle of the active render texture, or of the screen when none is active; before the
		/// frame's end the screen is not drawn yet and reads blank.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture rt = RenderTexture.active;
			int sourceWidth = rt != null ? rt.width : Screen.width, sourceHeight = rt != null ? rt.height : Screen.height;
			Color[] from = rt != null ? rt.pixels : Engine.frameDrawn ? Screen.pixels : null;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
				{
					int sx = (int)source.x + x, sy = (int)source.y + y, dx = destX + x, dy = destY + y;
					if (sx < sourceWidth && sy < sourceHeight && dx < width && dy < height)
						pixels[dy * width + dx] = from == null ? new Color(0f, 0f, 0f) : from[sy * sourceWidth + sx];
				}
		}

		public byte[] EncodeToJPG() { return Encode(false); }
		public byte[] EncodeToPNG() { return Encode(true); }

		byte[] Encode(bool png)
		{
			int channels = png ? 4 : 3;
			byte[] data = new byte[width * height * channels];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[(height - 1 - y) * width + x];
					int i = (y * width + x) * channels;
					data[i] = Byte(c.r);
					data[i + 1] = Byte(c.g);
					data[i + 2] = Byte(c.b);
					if (png) data[i + 3] = Byte(c.a);
				}
			MemoryStream stream = new MemoryStream();
			ImageWriter writer = new ImageWriter();
			if (png) writer.WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
			else writer.WriteJpg(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream, 90);
			return stream.ToArray();
		}

		static byte Byte(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255f); }

		/// <summary>Decodes a JPEG or PNG; the texture takes the image's size.</summary>
		public bool LoadImage(byte[] data)
		{
			ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			Resize(image.Width, image.Height);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					int i = (y * width + x) * 4;
					pixels[(height - 1 - y) * width + x] = new Color(image.Data[i] / 255f, image.Data[i + 1] / 255f, image.Data[i + 2] / 255f, image.Data[i + 3] / 255f);
				}
			return true;
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;

		public static RenderTexture GetTemporary(int width, int height)
		{
			return new RenderTexture { width = width, height = height, pixels = new Color[width * height] };
		}

		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public static class Graphics
	{
		/// <summary>Draws the source scaled into the render texture.</summary>
		public static void Blit(Texture source, RenderTexture dest)
		{
			dest.pixels = TextureScale.Resample(source.pixels, source.width, source.height, dest.width, dest.height);
		}
	}
}
