// Stands in for Unity's art assets: Material, Shader, Texture/Texture2D/RenderTexture, Sprite, GUIStyle
// and Graphics. Nothing is drawn: they are blank and keep the values the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> sShaders = new Dictionary<string, Shader>();

		Shader() { }

		// shaders are engine assets that are not written: a blank one stands for each name
		public static Shader Find(string name)
		{
			Shader s;
			if (!sShaders.TryGetValue(name, out s)) { s = new Shader(); s.name = name; sShaders[name] = s; }
			return s;
		}
	}

	public class Material : Object
	{
		Dictionary<string, Color> mColors = new Dictionary<string, Color>();
		Dictionary<string, float> mFloats = new Dictionary<string, float>();

		public Shader shader { get; set; }

		Material() { }

		public Material(Shader shader) { this.shader = shader; }

		Material(Material source)
		{
			shader = source.shader;
			mColors = new Dictionary<string, Color>(source.mColors);
			mFloats = new Dictionary<string, float>(source.mFloats);
		}

		public void SetColor(string name, Color value) { mColors[name] = value; }
		public void SetFloat(string name, float value) { mFloats[name] = value; }
		public Color GetColor(string name) { Color c; return mColors.TryGetValue(name, out c) ? c : Color.white; }
		public float GetFloat(string name) { float f; return mFloats.TryGetValue(name, out f) ? f : 0f; }

		internal override Object CloneAsset()
		{
			Material m = new Material(this);
			m.name = name + "(Clone)";
			return m;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		Texture2D() { }

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// takes the size from a PNG header; other data is refused, as Unity refuses what it cannot decode
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P' || data[2] != (byte)'N' || data[3] != (byte)'G')
				return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
	}

	public class RenderTexture : Texture
	{
		RenderTexture() { }

		public RenderTexture(RenderTexture source) { width = source.width; height = source.height; }

		public void DiscardContents() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			return s;
		}
	}

	public class GUIStyle { }

	// nothing is drawn
	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
}
