// Stand-in for the client of Front's automation service (Brarovo.Front.Automation.Tests.Core), not the
// host's own code: it connects to the stand-in Front running in this process.
using System;
using System.Threading;
using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.StandIn;

namespace Brarovo.Front.Automation.Tests.Core
{
	public interface ITestSession
	{
		Guid Id { get; }
		string Name { get; }
	}

	public static class FixtureManager
	{
		/// <summary>
		/// True when Front was started outside the fixtures, so a failed test leaves it running.
		/// </summary>
		public static bool FrontAlreadyStarted { get; set; }
	}

	public class AutomationClient : IDisposable
	{
		public IAutomationService RemoteService => FrontHost.Running ?? throw new InvalidOperationException("Front is not running");

		/// <summary>
		/// Waits for Front to answer, up to the timeout.
		/// </summary>
		public ITestSession OpenTestSession(string name, TimeSpan timeout)
		{
			var end = DateTime.UtcNow + timeout;
			while (FrontHost.Running == null)
			{
				if (DateTime.UtcNow >= end)
					throw new TimeoutException($"Front did not answer within {timeout}");
				Thread.Sleep(100);
			}

			var session = new TestSession(Guid.NewGuid(), name);
			FrontHost.Running.Log($"Test session '{name}' ({session.Id}) opened");
			return session;
		}

		public void CloseTestSession(ITestSession session)
		{
			FrontHost.Running?.Log($"Test session '{session.Name}' ({session.Id}) closed");
		}

		public void Dispose()
		{
		}

		private sealed class TestSession : ITestSession
		{
			public TestSession(Guid id, string name)
			{
				Id = id;
				Name = name;
			}

			public Guid Id { get; }
			public string Name { get; }
		}
	}
}
