// Stand-in for the Unity engine's Resources folder and its assets: views (.prefab, a plain text form of
// the objects and components that the scripts look up), tables (.xml, .txt), sounds (.wav), pictures (.png).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		/// <summary>
		/// Unity's TextAsset also offers the content as text; this stub keeps only the raw bytes,
		/// for .xml and .txt files alike.
		/// </summary>
		public byte[] bytes;
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// In Unity this is a read-only property; here it is a plain field, set once from the WAVE
		/// header when the file loads.
		/// </summary>
		public float length;
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
		private static readonly Dictionary<string, Type> s_ComponentTypes = new Dictionary<string, Type>();

		public static string RootPath = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		// The path drops only the last extension of the file.
		public static Object Load(string path, Type systemTypeInstance)
		{
			string strDir = Path.Combine(RootPath, Path.GetDirectoryName(path) ?? string.Empty);
			string strName = Path.GetFileName(path);
			if (strName.Length == 0 || !Directory.Exists(strDir))
			{
				return null;
			}
			string[] files = Directory.GetFiles(strDir);
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string file in files)
			{
				if (Path.GetFileNameWithoutExtension(file) != strName)
				{
					continue;
				}
				Object asset = LoadFile(file, strName);
				if (null != (object)asset && systemTypeInstance.IsInstanceOfType(asset))
				{
					return asset;
				}
			}
			return null;
		}

		// Nothing is held that could be freed.
		public static void UnloadUnusedAssets()
		{
		}

		private static Object LoadFile(string file, string strName)
		{
			Object asset;
			if (s_Assets.TryGetValue(file, out asset))
			{
				return asset;
			}
			byte[] data = File.ReadAllBytes(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".prefab":
					// Views come from the plain text layout described below, not from Unity's
					// serialized prefab format.
					asset = LoadView(file);
					break;
				case ".xml":
				case ".txt":
					asset = new TextAsset { bytes = data };
					break;
				case ".wav":
					asset = new AudioClip { length = WaveLength(data) };
					break;
				case ".png":
					// Only the size is read, as the big-endian width and height in the PNG header
					// chunk; unlike a Unity Texture2D, no pixels are decoded.
					asset = new Texture2D { width = BigEndian(data, 16), height = BigEndian(data, 20) };
					break;
				default:
					return null;
			}
			asset.name = strName;
			s_Assets[file] = asset;
			return asset;
		}

		private static int BigEndian(byte[] data, int nOffset)
		{
			return (data[nOffset] << 24) | (data[nOffset + 1] << 16) | (data[nOffset + 2] << 8) | data[nOffset + 3];
		}

		// Seconds of sound, from the format and data chunks of a RIFF WAVE file.
		private static float WaveLength(byte[] data)
		{
			int nBytesPerSecond = 0;
			for (int nPos = 12; nPos + 8 <= data.Length; )
			{
				string strChunk = Encoding.ASCII.GetString(data, nPos, 4);
				int nSize = BitConverter.ToInt32(data, nPos + 4);
				if (strChunk == "fmt ")
				{
					nBytesPerSecond = BitConverter.ToInt32(data, nPos + 16);
				}
				else if (strChunk == "data" && nBytesPerSecond > 0)
				{
					return (float)nSize / nBytesPerSecond;
				}
				nPos += 8 + nSize + (nSize & 1);
			}
			return 0f;
		}

		//--------------------------------------------------------------- views

		// "Name : Component Component(field=value; field=value)", children indented by tabs, '#' comments.
		private static GameObject LoadView(string file)
		{
			List<GameObject> parents = new List<GameObject>();
			GameObject root = null;
			foreach (string strRaw in File.ReadAllLines(file))
			{
				string strLine = strRaw.Trim();
				if (strLine.Length == 0 || strLine.StartsWith("#"))
				{
					continue;
				}
				int nDepth = strRaw.Length - strRaw.TrimStart('\t').Length;
				int nColon = strLine.IndexOf(" : ", StringComparison.Ordinal);
				GameObject obj = new GameObject(nColon < 0 ? strLine : strLine.Substring(0, nColon), false);
				if (nDepth == 0)
				{
					root = obj;
				}
				else
				{
					obj.transform.parent = parents[nDepth - 1].transform;
				}
				parents.RemoveRange(nDepth, parents.Count - nDepth);
				parents.Add(obj);
				if (nColon >= 0)
				{
					AddComponents(obj, strLine.Substring(nColon + 3));
				}
			}
			return root;
		}

		private static void AddComponents(GameObject obj, string strSpec)
		{
			int nPos = 0;
			while (nPos < strSpec.Length)
			{
				if (strSpec[nPos] == ' ')
				{
					nPos++;
					continue;
				}
				int nEnd = nPos;
				while (nEnd < strSpec.Length && strSpec[nEnd] != ' ' && strSpec[nEnd] != '(')
				{
					nEnd++;
				}
				Component component = obj.AddComponent(ComponentType(strSpec.Substring(nPos, nEnd - nPos)));
				nPos = nEnd;
				if (nPos < strSpec.Length && strSpec[nPos] == '(')
				{
					int nClose = strSpec.IndexOf(')', nPos);
					foreach (string strSetting in strSpec.Substring(nPos + 1, nClose - nPos - 1).Split(';'))
					{
						int nEquals = strSetting.IndexOf('=');
						SetMember(component, strSetting.Substring(0, nEquals).Trim(), strSetting.Substring(nEquals + 1).Trim());
					}
					nPos = nClose + 1;
				}
			}
		}

		private static Type ComponentType(string strName)
		{
			Type found;
			if (s_ComponentTypes.TryGetValue(strName, out found))
			{
				return found;
			}
			string strEngine = typeof(Component).Assembly.GetName().Name;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly != typeof(Component).Assembly && !Array.Exists(assembly.GetReferencedAssemblies(), n => n.Name == strEngine))
				{
					continue;
				}
				foreach (Type type in assembly.GetTypes())
				{
					if (type.Name == strName && typeof(Component).IsAssignableFrom(type))
					{
						s_ComponentTypes[strName] = type;
						return type;
					}
				}
			}
			throw new ArgumentException("No component type " + strName);
		}

		private static void SetMember(Component component, string strMember, string strValue)
		{
			const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type type = component.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(strMember, FLAGS | BindingFlags.DeclaredOnly);
				if (null != field)
				{
					field.SetValue(component, Convert(strValue, field.FieldType));
					return;
				}
				PropertyInfo property = type.GetProperty(strMember, FLAGS | BindingFlags.DeclaredOnly);
				if (null != property)
				{
					property.SetValue(component, Convert(strValue, property.PropertyType));
					return;
				}
			}
			throw new ArgumentException("No setting " + strMember + " on " + component.GetType().Name);
		}

		// A number, true/false, an enum name, text, or for an engine object the Resources path of it.
		private static object Convert(string strValue, Type type)
		{
			if (type.IsEnum)
			{
				return Enum.Parse(type, strValue);
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				return ((GameObject)Load(strValue, typeof(GameObject))).GetComponent(type);
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				return Load(strValue, type);
			}
			return System.Convert.ChangeType(strValue, type, CultureInfo.InvariantCulture);
		}
	}
}
