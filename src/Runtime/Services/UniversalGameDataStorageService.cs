/*
 * Saves the game settings as pretty-printed JSON in config.json under Unity's persistent data path
 * and reads them back with JsonUtility. A missing file makes the read return false with null
 * output. Exceptions from reading, parsing or writing are not caught here.
 */
using System.IO;
using JetBrains.Annotations;
using UnityEngine;

namespace Runtime.Services
{
	internal sealed class UniversalGameDataStorageService : IGameDataStorageService
	{
		private const string FileName = "config.json";

		/// <summary>
		/// The path is rebuilt on every access.
		/// </summary>
		private string FilePath => Path.Combine(Application.persistentDataPath, FileName);

		public bool TryGetGameSettings([CanBeNull] out GameConfigurationSettings settings)
		{
			settings = null;

			if (!File.Exists(FilePath))
			{
				Debug.Log($"Game data file is missing at [{FilePath}]");

				return false;
			}

			Debug.Log($"Reading game data from [{FilePath}]");

			var jsonData = File.ReadAllText(FilePath);

			// Success only means the file existed and was parsed, not that its values are valid,
			// so the caller still validates them.
			settings = JsonUtility.FromJson<GameConfigurationSettings>(jsonData);

			return true;
		}

		public void WriteGameSettings(GameConfigurationSettings settings)
		{
			Debug.Log($"Writing game data to [{FilePath}]");

			var jsonData = JsonUtility.ToJson(settings, true);

			File.WriteAllText(FilePath, jsonData);
		}
	}
}
