// Stand-in for the Unity engine's built-in components and assets: meshes, renderers, materials,
// textures, the camera, colliders, the audio source and UI text. There is no screen, GPU or sound
// device here: these keep the state the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();

		internal Material(string name) { this.name = name; mainTextureScale = new Vector2(1, 1); }

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			m_Offsets = new Dictionary<string, Vector2>(source.m_Offsets);
		}

		public Texture mainTexture { get; set; }
		public Vector2 mainTextureScale { get; set; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { m_Offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 offset;
			return m_Offsets.TryGetValue(propertyName, out offset) ? offset : new Vector2(0, 0);
		}
	}

	public class Renderer : Component
	{
		Material m_Material;
		bool m_OwnsMaterial;

		/// <summary>As in Unity, the first read gives this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				if (!m_OwnsMaterial) m_Material = m_Material == null ? new Material("Default-Material") : new Material(m_Material);
				m_OwnsMaterial = true;
				return m_Material;
			}
			set { m_Material = value; m_OwnsMaterial = true; }
		}

		internal override void OnCloned() { m_OwnsMaterial = false; }
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f;
		public float fieldOfView = 60f;
		public float aspect = 16f / 9f;

		/// <summary>The first enabled camera in the scene.</summary>
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled); } }
	}

	public class Collider : Component
	{
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public class Collider2D : Behaviour { }

	public class AudioSource : Behaviour
	{
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditModeAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
