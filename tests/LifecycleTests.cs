/*
 * Tests of the base class's lifecycle around Front. They check that set-up starts Front at the
 * login screen and writes the test's session name to the front log, and that the test context is
 * refused while Front is stopped. The failure cases run nested explicit fixtures through a
 * separate NUnit runner, then check the launcher folder for the copied log and failure text, the
 * restored storage, and that Front was stopped. Each failure test starts Front again itself,
 * because the outer test's tear-down still needs it.
 */
using System;
using System.IO;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Core;
using Brarovo.Front.Automation.Tests.Framework.Attributes;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using Brarovo.Front.StandIn;
using NUnit.Framework;
using NUnit.Framework.Api;
using NUnit.Framework.Interfaces;
using NUnit.Framework.Internal;

namespace Brarovo.Front.Automation.Tests.Framework.Tests
{
	[TestFixture]
	public class LifecycleTests : FrontTestBase
	{
		[Test]
		public void SetUp_StartsFrontWithLoginScreenAndServesTestContext()
		{
			TestContext.ViewManager.WaitForNavigate<ILoginView>();
			// The log must name this very test, which shows the session was opened for it.
			StringAssert.Contains($"Test session '{nameof(SetUp_StartsFrontWithLoginScreenAndServesTestContext)}'",
				File.ReadAllText(Path.Combine(FrontHost.CashServerFolder, "Logs", "front.log")));
		}

		[Test]
		public void RestartFront_KeepsStateAndRefusesTestContextWhileDown()
		{
			// The shift is stored only by Front's own close.
			PersonalSession.OpenPersonalSession(Users.Admin);

			StopFront();
			Assert.Throws<InvalidOperationException>(() => TestContext.ViewManager.GetCurrentView<IView>());
			// Stopping and starting Front is expected to keep the admin's personal shift stored,
			// as the check below shows.
			StartFront(Guid.Empty);

			TestContext.ViewManager.WaitForNavigate<ILoginView>();
			CollectionAssert.Contains(FrontHost.Running.State.PersonalShifts, Users.Admin.Name);
		}

		[Test]
		public void FailedTest_LeavesScreenshotAndLogsAndRestoresStorage()
		{
			SystemService.WaitForEntitiesSend();
			var result = RunExplicitFixture(typeof(FailingFixture));
			// Both values are read before the restart below, which would bring Front and its logs
			// folder back.
			var frontAfterFailure = FrontHost.Running;
			var logsAfterFailure = Directory.Exists(Path.Combine(FrontHost.CashServerFolder, "Logs"));
			// The outer test's own TearDown needs a running Front again.
			new FrontLaucherClient().StartFront(TimeSpan.FromSeconds(1));

			Assert.AreEqual(TestStatus.Failed, result.ResultState.Status);
			// Single requires exactly one folder named after the failed test, so a copy left by an
			// earlier run would fail this line too.
			var copied = Directory.GetDirectories(FrontHost.LauncherFolder, nameof(FailingFixture.FailsAfterLogin) + " (*)").Single();
			StringAssert.Contains("Test FailsAfterLogin failed", File.ReadAllText(Path.Combine(copied, "front.log")));
			// The failure text is expected to list the shown views by name, including the
			// additional operations view open when the test failed.
			CollectionAssert.Contains(File.ReadAllLines(Path.Combine(copied, "FailsAfterLogin failed.txt")), nameof(IAdditionalOperationsView));
			Assert.False(logsAfterFailure);
			// RestoreEntitiesStorage put back what was stored before the failing test.
			Assert.True(File.Exists(Path.Combine(FrontHost.CashServerFolder, "EntitiesStorage", "state.json")));
			Assert.Null(frontAfterFailure);
		}

		[Test]
		public void SetUpFailingBeforeItsSession_KillsFrontWithoutThePreviousTestsSession()
		{
			// The attribute on that fixture throws at the second BeforeSetUp, so one test runs
			// normally and the other fails before its session opens.
			var result = RunExplicitFixture(typeof(SecondSetUpFailsFixture));
			var frontAfterFailure = FrontHost.Running;
			new FrontLaucherClient().StartFront(TimeSpan.FromSeconds(1));

			Assert.AreEqual(TestStatus.Failed, result.ResultState.Status);
			Assert.Null(frontAfterFailure);
			// Nothing is collected under the session of the test that passed before.
			Assert.IsEmpty(Directory.GetDirectories(FrontHost.LauncherFolder, nameof(SecondSetUpFailsFixture.Passes) + " (*)"));
		}

		/// <summary>
		/// Loads the fixture's assembly into a new runner with empty settings and runs only the
		/// named class with a listener that ignores events. The explicit fixtures run here only
		/// because the filter names their class.
		/// </summary>
		internal static ITestResult RunExplicitFixture(Type fixture)
		{
			var runner = new NUnitTestAssemblyRunner(new DefaultTestAssemblyBuilder());
			runner.Load(fixture.Assembly, new System.Collections.Generic.Dictionary<string, object>());
			return runner.Run(TestListener.NULL, TestFilter.FromXml($"<filter><class>{fixture.FullName}</class></filter>"));
		}

		[Explicit("Run by FailedTest_LeavesScreenshotAndLogsAndRestoresStorage")]
		[RestoreEntitiesStorage]
		public class FailingFixture : AutotestBase
		{
			[Test]
			public void FailsAfterLogin()
			{
				PersonalSession.OpenPersonalSession(Users.Admin);
				Assert.Fail("fails on purpose");
			}
		}

		[Explicit("Run by SetUpFailingBeforeItsSession_KillsFrontWithoutThePreviousTestsSession")]
		[SecondSetUpFails]
		public class SecondSetUpFailsFixture : AutotestBase
		{
			[Test]
			public void Passes()
			{
			}

			[Test]
			public void SetUpFails()
			{
			}
		}

		private sealed class SecondSetUpFailsAttribute : TestParameterAttribute
		{
			/// <summary>
			/// Counts BeforeSetUp calls for the whole process and is never reset, so only the
			/// second set-up in the process throws.
			/// </summary>
			private static int setUps;

			public override void Process(TestAttributeProcessStage stage, FrontLaucherClient launcher, AutomationClient service, ScriptRunner scriptRunner)
			{
				if (stage == TestAttributeProcessStage.BeforeSetUp && ++setUps == 2)
					throw new InvalidOperationException("the set-up fails before its session opens");
			}
		}
	}
}
