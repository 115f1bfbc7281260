/*
 * Saves the user's state by reflection: every public static field that is neither readonly nor
 * const, and every writable public static property, of User and CurrentUser becomes a JSON object
 * keyed by member name, and UserData.Instance is serialized whole. LoadGame parses the same
 * string, writes each named value back into the statics, and fills the existing UserData.Instance
 * in place, so code holding that instance sees the loaded values.
 */
using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// Writes the user's state (the balances in User, the progress in CurrentUser and UserData) as
	/// one JSON value under SAVE_KEY in PlayerPrefs, and reads it back.
	/// </summary>
	public class SaveController
	{
		public static readonly string SAVE_KEY = "UserData";

		/// <summary>
		/// Replace makes PopulateObject swap in new lists and objects instead of adding to the ones
		/// UserData already holds; with a default list of 2 entries and a saved list of 3, the
		/// result is 3 entries, not 5.
		/// </summary>
		private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };

		private static SaveController _instance;

		public static SaveController Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SaveController();
				}
				return _instance;
			}
		}

		public void SaveGame()
		{
			var save = new JObject
			{
				["User"] = StaticsToJson(typeof(User)),
				["CurrentUser"] = StaticsToJson(typeof(CurrentUser)),
				["UserData"] = JObject.FromObject(UserData.Instance),
			};
			PlayerPrefs.SetString(SAVE_KEY, save.ToString(Formatting.None));
		}

		/// <summary>
		/// Reads the save back. With no save, the new game's state becomes the first save.
		/// </summary>
		public void LoadGame()
		{
			if (!UserData.Instance.IsExistData())
			{
				SaveGame();
				return;
			}
			JObject save = JObject.Parse(PlayerPrefs.GetString(SAVE_KEY));
			JsonToStatics(typeof(User), (JObject)save["User"]);
			JsonToStatics(typeof(CurrentUser), (JObject)save["CurrentUser"]);
			JsonConvert.PopulateObject(save["UserData"].ToString(), UserData.Instance, settings);
		}

		private static JObject StaticsToJson(Type type)
		{
			var json = new JObject();
			// Readonly and const fields are left out because the load could not set them back.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsInitOnly && !f.IsLiteral))
			{
				json[field.Name] = field.GetValue(null) == null ? null : JToken.FromObject(field.GetValue(null));
			}
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.CanWrite))
			{
				json[property.Name] = JToken.FromObject(property.GetValue(null));
			}
			return json;
		}

		private static void JsonToStatics(Type type, JObject json)
		{
			// Members missing from the saved object keep their current values.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsInitOnly && !f.IsLiteral && json[f.Name] != null))
			{
				field.SetValue(null, json[field.Name].ToObject(field.FieldType));
			}
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.CanWrite && json[p.Name] != null))
			{
				property.SetValue(null, json[property.Name].ToObject(property.PropertyType));
			}
		}
	}
}
