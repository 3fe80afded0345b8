// Part of the stand-in Front, not the host's own code: the restaurant's baseline data, read from the
// data file front-data.json, and the state that Front keeps in its EntitiesStorage.
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;

namespace Brarovo.Front.StandIn
{
	public sealed class FrontData
	{
		private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, WriteIndented = true, Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) };

		public static readonly FrontData Baseline = Read<FrontData>(typeof(FrontData).Assembly.GetManifestResourceStream("front-data.json"));

		public List<UserData> Users { get; set; }
		public List<string> CashRegisters { get; set; }
		public List<SectionData> Sections { get; set; }

		public static T Read<T>(Stream stream)
		{
			using (stream)
				return JsonSerializer.Deserialize<T>(stream, Options);
		}

		public static void Write<T>(string path, T value)
		{
			File.WriteAllText(path, JsonSerializer.Serialize(value, Options));
		}
	}

	public sealed class UserData
	{
		public string Name { get; set; }
		public string Card { get; set; }
		public bool IsAdmin { get; set; }
	}

	public sealed class SectionData
	{
		public string Name { get; set; }
		public int TableMin { get; set; }
		public int TableMax { get; set; }
	}

	public sealed class FrontState
	{
		public List<string> OpenRegisters { get; set; } = new List<string>();
		public List<string> PersonalShifts { get; set; } = new List<string>();
	}
}
