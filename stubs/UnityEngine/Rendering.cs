// Stand-in for the Unity engine (not Unity): textures, sprites, materials and renderers. Nothing is
// drawn; art is blank placeholders that carry only a name.
namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;

		public Material(string name) { this.name = name; }

		public void SetTexture(string propertyName, Texture texture)
		{
			if (propertyName == "_MainTex") mainTexture = texture;
		}
	}

	public class Renderer : Component
	{
		Material own;
		public Material sharedMaterial;
		public bool enabled = true;

		/// <summary>The renderer's own copy of its material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (own == null && sharedMaterial != null)
				{
					own = new Material(sharedMaterial.name + " (Instance)") { mainTexture = sharedMaterial.mainTexture, color = sharedMaterial.color };
					sharedMaterial = own;
				}
				return own;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public Color startColor = Color.white, endColor = Color.white;
		public float startWidth = 1, endWidth = 1;

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public struct GradientColorKey
	{
		public Color color;
		public float time;
		public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
	}

	public class Gradient
	{
		public GradientColorKey[] colorKeys = new GradientColorKey[0];

		/// <summary>The colour between the two keys around time, blended in a straight line.</summary>
		public Color Evaluate(float time)
		{
			if (colorKeys.Length == 0) return Color.white;
			GradientColorKey before = colorKeys[0];
			if (time <= before.time) return before.color;
			foreach (GradientColorKey after in colorKeys)
			{
				if (time <= after.time)
				{
					float t = (time - before.time) / (after.time - before.time);
					Color a = before.color, b = after.color;
					return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
				}
				before = after;
			}
			return before.color;
		}
	}
}
