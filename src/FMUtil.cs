using System.IO;

namespace Assets.Scripts.Util
{
	/// <summary>
	/// File helpers for MoreGameManager's image cache. Paths are full paths.
	/// </summary>
	public class FMUtil
	{
		// data is null when there is no such file
		public static void ReadFile(string path, out byte[] data)
		{
			data = null;
			if (File.Exists(path))
			{
				data = File.ReadAllBytes(path);
			}
		}

		// makes the folder when it is missing
		public static void WriteFile(byte[] data, string path)
		{
			string dir = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			File.WriteAllBytes(path, data);
		}
	}
}
