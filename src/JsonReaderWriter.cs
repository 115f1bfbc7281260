/*
 * Loads JSON tables from Resources text assets with Newtonsoft.Json and writes text under the
 * persistent data path. Every typed Load method goes through GetJsonFromFileToList, which reads
 * the whole asset as an array and copies it into a new list. A separate path keeps a StringReader:
 * GetJsonFromText must run before ReadContents, which returns whatever text is left.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

public class JsonReaderWriter : MonoBehaviour
{
	/// <summary>
	/// Set only by GetJsonFromText. ReadContents reads to its end, so a second read without a new
	/// GetJsonFromText returns an empty string.
	/// </summary>
	private StringReader reader;
	/// <summary>
	/// This is a relative path appended to Application.persistentDataPath, so the file lands in an
	/// Assets/Resources/JSON folder under that root, not in the project.
	/// </summary>
	private const string FILE_PATH = "/Assets/Resources/JSON/MyFileX.txt";

	/// <summary>
	/// file is a Resources path without extension.
	/// </summary>
	public T GetJsonFromFile<T>(string file)
	{
		// Resources.Load returns null for a missing asset, so reading .text then throws
		// NullReferenceException.
		return JsonConvert.DeserializeObject<T>(Resources.Load<TextAsset>(file).text);
	}
	
	public T[] GetJsonFromFileToList<T>(string file)
	{
		// The asset must hold a top-level JSON array.
		return this.GetJsonFromFile<T[]>(file);
	}

	public List<Mirror.TextTable> LoadTexts(string file)
	{
		return this.GetJsonFromFileToList<Mirror.TextTable>(file).ToList();
	}

	public List<Mirror.PlayerDamageData> LoadPlayerDamageData(string file)
	{
		return this.GetJsonFromFileToList<Mirror.PlayerDamageData>(file).ToList();
	}

	public List<Mirror.PlayerCostData> LoadPlayerCostData(string file)
	{
		return this.GetJsonFromFileToList<Mirror.PlayerCostData>(file).ToList();
	}

	public List<Mirror.ToysDamageDataList> LoadToysDamageData(string file)
	{
		return this.GetJsonFromFileToList<Mirror.ToysDamageDataList>(file).ToList();
	}

	public List<Mirror.ToysCostData> LoadToysCostData(string file)
	{
		return this.GetJsonFromFileToList<Mirror.ToysCostData>(file).ToList();
	}

	public List<Mirror.MemoryBuffDataList> LoadMemoryBuffData(string file)
	{
		return this.GetJsonFromFileToList<Mirror.MemoryBuffDataList>(file).ToList();
	}

	public List<Mirror.MemoryCostDataList> LoadMemoryCostData(string file)
	{
		return this.GetJsonFromFileToList<Mirror.MemoryCostDataList>(file).ToList();
	}

	public List<Mirror.SkillRateData> LoadSkillRateData(string file)
	{
		return this.GetJsonFromFileToList<Mirror.SkillRateData>(file).ToList();
	}

	public List<Mirror.SkillCostData> LoadSkillCostData(string file)
	{
		return this.GetJsonFromFileToList<Mirror.SkillCostData>(file).ToList();
	}

	public List<Mirror.TekiHpData> LoadTekiHpData(string file)
	{
		return this.GetJsonFromFileToList<Mirror.TekiHpData>(file).ToList();
	}

	public List<Mirror.TekiCoinData> LoadTekiCoinData(string file)
	{
		return this.GetJsonFromFileToList<Mirror.TekiCoinData>(file).ToList();
	}

	public void GetJsonFromText(TextAsset file)
	{
		this.reader = new StringReader(file.text);
	}
	
	public T[] GetJsonFromTextToList<T>(string text)
	{
		// This works on the given string only and does not touch the reader.
		return JsonConvert.DeserializeObject<T[]>(text);
	}
	
	/// <summary>
	/// The rest of the text set by GetJsonFromText.
	/// </summary>
	public string ReadContents()
	{
		return this.reader.ReadToEnd();
	}

	/// <summary>
	/// fileName is a path under Application.persistentDataPath.
	/// </summary>
	public void SaveJsonToFile(string fileName, string data)
	{
		// Plain concatenation, so fileName must begin with a path separator.
		string path = Application.persistentDataPath + fileName;
		// Creates any missing folders first; File.WriteAllText then replaces any existing file.
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, data);
	}
	
	public void SaveContents(string text)
	{
		this.SaveJsonToFile(FILE_PATH, text);
	}
}
