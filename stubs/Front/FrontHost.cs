// Part of the stand-in Front, not the host's own code: where the stand-in Front runs (in this process)
// and the folders that play the cash server (Front's working folder) and the launcher's own store.
using System;
using System.IO;

namespace Brarovo.Front.StandIn
{
	public static class FrontHost
	{
		/// <summary>
		/// The setting FRONT_STANDIN_ROOT moves the folders; by default they are under the system's
		/// temp folder, one set per process.
		/// </summary>
		public static string Root => Environment.GetEnvironmentVariable("FRONT_STANDIN_ROOT")
			?? Path.Combine(Path.GetTempPath(), "front-standin", Environment.ProcessId.ToString());

		public static string CashServerFolder => Directory.CreateDirectory(Path.Combine(Root, "CashServer")).FullName;

		public static string LauncherFolder => Directory.CreateDirectory(Path.Combine(Root, "Launcher")).FullName;

		public static FrontApp Running { get; private set; }

		public static void Start()
		{
			if (Running == null)
				Running = new FrontApp(CashServerFolder);
		}

		/// <summary>
		/// A closed Front saves its state first; a killed one does not.
		/// </summary>
		public static void Close()
		{
			Running?.Save();
			Running = null;
		}

		public static void Kill()
		{
			Running = null;
		}
	}
}
