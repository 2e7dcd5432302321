// Stand-in for the Unity engine's Resources, WWW and WWWForm. Resources reads the Resources folder
// that the build copies beside the running program: an image is a Texture2D, a .mat a Material, an
// .obj a Mesh (its "v x y z" lines) and a .prefab a GameObject kept out of the scene until it is
// instantiated (one component type name per line, "child/Type" for a component of a child).
// WWW posts for real through HttpClient, so the standard proxy setting decides where it goes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		/// <summary>The asset at that path, without extension; null when absent or of another type.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f))
			{
				Object asset;
				if (!s_Loaded.TryGetValue(file, out asset)) s_Loaded[file] = asset = LoadFile(file);
				if (asset != null && systemTypeInstance.IsInstanceOfType(asset)) return asset;
			}
			return null;
		}

		static Object LoadFile(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".png":
				case ".jpg":
					return new Texture2D { name = name };
				case ".mat":
					return new Material(name);
				case ".obj":
					return new Mesh { name = name, vertices = File.ReadLines(file).Where(l => l.StartsWith("v ")).Select(ParseVertex).ToArray() };
				case ".prefab":
					return LoadPrefab(name, File.ReadLines(file));
				default:
					return null;
			}
		}

		static Vector3 ParseVertex(string line)
		{
			float[] v = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}

		static GameObject LoadPrefab(string name, IEnumerable<string> lines)
		{
			GameObject root = new GameObject(name, true);
			foreach (string line in lines.Select(l => l.Trim()).Where(l => l.Length > 0))
			{
				string[] parts = line.Split('/');
				GameObject go = root;
				foreach (string childName in parts.Take(parts.Length - 1))
				{
					Transform child = go.transform.Find(childName);
					if (child == null)
					{
						child = new GameObject(childName, true).transform;
						child.m_Parent = go.transform;
						go.transform.m_Children.Add(child);
					}
					go = child.gameObject;
				}
				string typeName = parts[parts.Length - 1];
				Type type = AppDomain.CurrentDomain.GetAssemblies()
					.Select(a => a.GetType(typeName) ?? a.GetType("UnityEngine." + typeName)).FirstOrDefault(t => t != null);
				if (type == null) throw new InvalidDataException("Prefab " + name + ": no component type " + typeName);
				go.AddComponent(type);
			}
			return root;
		}
	}

	public class WWWForm
	{
		readonly StringBuilder m_Data = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (m_Data.Length > 0) m_Data.Append('&');
			m_Data.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
		}

		/// <summary>The fields, url-encoded.</summary>
		public byte[] data { get { return Encoding.UTF8.GetBytes(m_Data.ToString()); } }
	}

	public class WWW
	{
		readonly Task m_Request;

		/// <summary>Posts the form to the url; the answer arrives in the background.</summary>
		public WWW(string url, byte[] postData)
		{
			m_Request = Post(url, postData);
		}

		public bool isDone { get { return m_Request.IsCompleted; } }
		public string text { get; private set; }
		public string error { get; private set; }

		async Task Post(string url, byte[] postData)
		{
			try
			{
				using (HttpClient client = new HttpClient())
				{
					ByteArrayContent content = new ByteArrayContent(postData);
					content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
					HttpResponseMessage response = await client.PostAsync(url, content).ConfigureAwait(false);
					text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
