// Stand-in for Front's launcher service (Brarovo.Front.Automation.Tests.Core), not the host's own code:
// it starts and stops the stand-in Front in this process, moves items between the cash server's folder
// and its own store, and keeps and runs PowerShell scripts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Threading;
using Brarovo.Front.StandIn;

namespace Brarovo.Front.Automation.Tests.Core
{
	public class FrontLaucherClient
	{
		/// <summary>
		/// The scripts live as long as the launcher service, which here is the process.
		/// </summary>
		private static readonly Dictionary<string, string> Scripts = new Dictionary<string, string>();

		public void StartFront(TimeSpan timeout)
		{
			FrontHost.Start();
		}

		public void CloseFront(TimeSpan timeout)
		{
			FrontHost.Close();
		}

		public void KillFront()
		{
			FrontHost.Kill();
		}

		/// <summary>
		/// Copies the cash server's item into the launcher's store under the launcher's name.
		/// </summary>
		public void CopyItemFromCashServer(string launcherItem, string cashServerItem)
		{
			CopyItem(Path.Combine(FrontHost.CashServerFolder, cashServerItem), Path.Combine(FrontHost.LauncherFolder, launcherItem));
		}

		/// <summary>
		/// Copies the launcher's item back to the cash server under the cash server's name.
		/// </summary>
		public void CopyItemToCashServer(string launcherItem, string cashServerItem)
		{
			CopyItem(Path.Combine(FrontHost.LauncherFolder, launcherItem), Path.Combine(FrontHost.CashServerFolder, cashServerItem));
		}

		public void DeleteItem(string name)
		{
			var path = Path.Combine(FrontHost.CashServerFolder, name);
			if (Directory.Exists(path))
				Directory.Delete(path, true);
		}

		/// <summary>
		/// Retries while the item is still held, until the timeout.
		/// </summary>
		public void DeleteItem(string name, TimeSpan timeout)
		{
			var end = DateTime.UtcNow + timeout;
			while (true)
			{
				try
				{
					DeleteItem(name);
					return;
				}
				catch (IOException) when (DateTime.UtcNow < end)
				{
					Thread.Sleep(100);
				}
			}
		}

		public IReadOnlyList<string> GetAllScripts()
		{
			lock (Scripts)
				return Scripts.Keys.ToList();
		}

		public void UploadScript(string name, string text)
		{
			lock (Scripts)
				Scripts[name] = text;
		}

		public string RunScript(string name, IDictionary<string, string> args)
		{
			string text;
			lock (Scripts)
			{
				if (!Scripts.TryGetValue(name, out text))
					throw new InvalidOperationException($"Script '{name}' is not uploaded");
			}

			using (var shell = PowerShell.Create())
			{
				shell.AddScript(text);
				foreach (var arg in args ?? new Dictionary<string, string>())
					shell.AddParameter(arg.Key, arg.Value);
				var output = shell.Invoke();
				if (shell.HadErrors)
					throw new InvalidOperationException(string.Join(Environment.NewLine, shell.Streams.Error));
				return string.Join(Environment.NewLine, output.Select(o => o?.ToString()));
			}
		}

		private static void CopyItem(string source, string target)
		{
			if (Directory.Exists(target))
				Directory.Delete(target, true);
			if (!Directory.Exists(source))
				return;
			foreach (var dir in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
				Directory.CreateDirectory(dir.Replace(source, target));
			Directory.CreateDirectory(target);
			foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
				File.Copy(file, file.Replace(source, target), true);
		}
	}
}
