// Stand-in for the TextureScale helper script: bilinear resampling of a texture's pixels.
using UnityEngine;

public class TextureScale
{
	public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
	{
		Color[] scaled = Resample(tex.GetPixels(), tex.width, tex.height, newWidth, newHeight);
		tex.Resize(newWidth, newHeight);
		tex.SetPixels(scaled);
		tex.Apply();
	}

	internal static Color[] Resample(Color[] source, int width, int height, int newWidth, int newHeight)
	{
		Color[] result = new Color[newWidth * newHeight];
		float ratioX = newWidth > 1 ? (width - 1f) / (newWidth - 1f) : 0f, ratioY = newHeight > 1 ? (height - 1f) / (newHeight - 1f) : 0f;
		for (int y = 0; y < newHeight; y++)
			for (int x = 0; x < newWidth; x++)
			{
				float fx = x * ratioX, fy = y * ratioY;
				int x0 = (int)fx, y0 = (int)fy, x1 = System.Math.Min(x0 + 1, width - 1), y1 = System.Math.Min(y0 + 1, height - 1);
				float tx = fx - x0, ty = fy - y0;
				result[y * newWidth + x] = Mix(Mix(source[y0 * width + x0], source[y0 * width + x1], tx), Mix(source[y1 * width + x0], source[y1 * width + x1], tx), ty);
			}
		return result;
	}

	static Color Mix(Color a, Color b, float t)
	{
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}
}
