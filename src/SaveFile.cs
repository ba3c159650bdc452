/*
 * Stores and reads byte buffers as files under Application.persistentDataPath, wrapping each
 * buffer with BinaryFormatter as a serialized byte array. saveFile copies the buffer into a
 * len-long array and overwrites any existing file. loadFile returns null for a missing file and
 * otherwise deserializes with a binder that refuses any named type. The remaining helpers delete,
 * measure, count and pick files, matching each path by a contained start string and an ending.
 */
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

// local save class
public class SaveFile : MonoBehaviour 
{
	// only primitive arrays may be read back; any class type is refused
	private sealed class NoTypesBinder : SerializationBinder
	{
		public override System.Type BindToType(string assemblyName, string typeName)
		{
			throw new SerializationException("Unexpected type in save file: " + typeName);
		}
	}

	public static void saveFile(string file_name, byte[] buff, int len)
	{
		//초기화
		BinaryFormatter binFormatter = new BinaryFormatter();

		//파일가져오기
		FileStream file = new FileStream(
			Application.persistentDataPath + "/" + file_name, 
			FileMode.Create
			);

		//복사
		byte[] temp = new byte[len];
		// The temp array is len long, so the serialized array has exactly len elements whatever
		// the size of buff.
		Tools.Data.BytesCopy(temp, 0, buff);

		//저장
		binFormatter.Serialize(file, temp);
		file.Close();
	}

	public static byte[] loadFile(string file_name)
	{
		//파일 경로
		string path = Application.persistentDataPath + "/" + file_name;

		//파일이 존재하지 않으면 종료
		if (!File.Exists(path))
		{
			Log.Print("===Save file not found in " + path);
			return null;
		}

		//초기화
		BinaryFormatter binFormatter = new BinaryFormatter();
		// Set before Deserialize, so any type lookup throws a SerializationException, which this
		// method does not catch.
		binFormatter.Binder = new NoTypesBinder();

		//파일가져오기
		FileStream file = new FileStream(path, FileMode.Open);

		//불러오기
		byte[] temp = binFormatter.Deserialize(file) as byte[];
		file.Close();

		return temp;
	}

	public static void deleteFile(string file_name)
	{
		//파일 경로
		string path = Application.persistentDataPath + "/" + file_name;

		//파일이 존재하지 않으면 종료
		if (!File.Exists(path))
		{
			return;
		}

		File.Delete(path);
	}

	//get file size
	public static long getFileSize(string file_name)
	{
		//파일 경로
		string path = Application.persistentDataPath + "/" + file_name;

		//파일이 존재하지 않으면 종료
		if (!File.Exists(path))
		{
			// A missing file reports 0, the same as an empty file.
			return 0;
		}

		//파일가져오기
		FileStream file = new FileStream(path, FileMode.Open);

		long size = file.Length;
		file.Close();

		return size;
	}

	//get file count
	public static int getFileCount(string str_start, string str_end)
	{
		try 
		{
			// Returns full paths, so str_start can match anywhere in the path, including directory
			// names.
			string[] files = Directory.GetFiles(Application.persistentDataPath + "/", "*.*");
			if (files != null)
			{
				int count = files.Length;
				int i, file_count;

				file_count = 0;
				for(i=0; i<count; ++i)
				{
					if (files[i].Contains(str_start) && files[i].EndsWith(str_end))
					{
						++file_count;
					}
				}

				return file_count;
			}
		} 
		catch (System.Exception e) 
		{
			Log.Print("The process failed: " + e.ToString());
		}

		return 0;
	}

	//get file name
	public static string getFileNameByIndex(int index, string str_start, string str_end)
	{
		try 
		{
			string[] files = Directory.GetFiles(Application.persistentDataPath + "/", "*.*");
			if (files != null)
			{
				int count = files.Length;
				int i, file_count;

				file_count = 0;
				for(i=0; i<count; ++i)
				{
					if (files[i].Contains(str_start) && files[i].EndsWith(str_end))
					{
						// index counts only matching files, in the order GetFiles returns them;
						// for example, index 1 returns the second match, and an index past the
						// last match falls through to null.
						if (index == file_count)
						{
							return Path.GetFileName(files[i]);
						}
						else
						{
							++file_count;
						}
					}
				}
			}
		} 
		catch (System.Exception e) 
		{
			Log.Print("The process failed: " + e.ToString());
		}

		return null;
	}
}
