/*
 * Checks that the fixture's attributes take effect: the settings applied before each test and
 * after RestartFront, the 300 ms control delay from TestTimingConfig, the 0.5 s timeout from
 * SafeControlProcess, and the stored entities after the nested PassingFixture is run explicitly.
 */
using System;
using System.Diagnostics;
using System.IO;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Core;
using Brarovo.Front.Automation.Tests.Framework.Attributes;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using Brarovo.Front.StandIn;
using NUnit.Framework;
using NUnit.Framework.Interfaces;

namespace Brarovo.Front.Automation.Tests.Framework.Tests
{
	[TestFixture]
	[TestTimingConfig(viewChangeDelay: 0, controlProcessDelay: 300)]
	[SafeControlProcess(0.5, 0.1)]
	public class AttributeTests : FrontTestBase
	{
		[Test]
		public void SettingsAttributes_ApplyAfterSetUpAndAgainAfterRestart()
		{
			Assert.True(FrontHost.Running.LoginWithInactiveApplication);
			Assert.True(FrontHost.Running.HighlightActiveControl);
			AssertClickTakesButtonClickDelay();

			// After the restart, the login setting and the click delay must hold again but
			// highlighting must not.
			RestartFront();

			Assert.True(FrontHost.Running.LoginWithInactiveApplication);
			Assert.False(FrontHost.Running.HighlightActiveControl, "TestVisualConfig is not reapplied after a restart");
			AssertClickTakesButtonClickDelay();
		}

		[Test]
		public void SafeControlProcess_InactiveControlFailsAfterTimeout()
		{
			var view = PersonalSession.OpenPersonalSession(Users.Admin);
			var watch = Stopwatch.StartNew();

			// Clicking the inactive close button must throw only after the 0.5 s given by
			// SafeControlProcess; the 5 s upper bound shows the wait is not unlimited.
			Assert.Throws<InvalidOperationException>(() => view.btnCloseCafeSession.Click());
			Assert.That(watch.Elapsed, Is.GreaterThanOrEqualTo(TimeSpan.FromSeconds(0.5)).And.LessThan(TimeSpan.FromSeconds(5)));
		}

		[Test]
		public void CheckUploadQueue_StoresEntitiesAfterPassedTest()
		{
			// Deleting the storage first means a state.json found afterwards was written by this
			// run.
			new FrontLaucherClient().DeleteItem("EntitiesStorage");
			var result = LifecycleTests.RunExplicitFixture(typeof(PassingFixture));

			Assert.AreEqual(TestStatus.Passed, result.ResultState.Status);
			StringAssert.Contains(Users.Admin.Name, File.ReadAllText(Path.Combine(FrontHost.CashServerFolder, "EntitiesStorage", "state.json")));
		}

		private void AssertClickTakesButtonClickDelay()
		{
			var view = PersonalSession.OpenPersonalSession(Users.Admin);
			var watch = Stopwatch.StartNew();
			view.btnDelivery.Click();
			// The controlProcessDelay of 300 on the fixture sets this lower bound.
			Assert.That(watch.ElapsedMilliseconds, Is.GreaterThanOrEqualTo(300));
			TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>();
		}

		[Explicit("Run by CheckUploadQueue_StoresEntitiesAfterPassedTest")]
		public class PassingFixture : AutotestBase
		{
			[Test]
			public void LogsIn()
			{
				PersonalSession.OpenPersonalSession(Users.Admin);
			}
		}
	}
}
