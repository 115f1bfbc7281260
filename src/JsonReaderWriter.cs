using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public class JsonReaderWriter
{
	private StringReader reader;
	/// <summary>
	/// The leading slash matters if this path is appended to another directory path.
	/// </summary>
	private const string FILE_PATH = "/Assets/Resources/JSON/MyFileX.txt";

	public T GetJsonFromFile<T>(string file)
	{
		return default;
	}
	
	public T[] GetJsonFromFileToList<T>(string file)
	{
		return default;
	}

	public void GetJsonFromText(TextAsset file)
	{
	}
	
	public T[] GetJsonFromTextToList<T>(string text)
	{
		return default;
	}
	
	public string ReadContents()
	{
		return default;
	}

	public void SaveJsonToFile(string fileName, string data)
	{
	}
	
	public void SaveContents(string text)
	{
	}
}
