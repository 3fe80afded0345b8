/*
 * After each set-up and after each front restart, writes a view-change delay and a button-click
 * delay into the remote front's settings.
 */
using System;
using Brarovo.Front.Automation.Tests.Core;
using NUnit.Framework;


namespace Brarovo.Front.Automation.Tests.Framework.Attributes
{
	public sealed class TestTimingConfigAttribute : TestParameterAttribute
	{
		private readonly int viewChangeDelay;
		private readonly int controlProcessDelay;

		/// <summary>
		/// Both ints are stored and later passed on unchanged, with no range check.
		/// </summary>
		public TestTimingConfigAttribute(int viewChangeDelay, int controlProcessDelay)
		{
			this.viewChangeDelay = viewChangeDelay;
			this.controlProcessDelay = controlProcessDelay;
		}

		public override void Process(TestAttributeProcessStage stage, FrontLaucherClient launcher, AutomationClient service, ScriptRunner scriptRunner)
		{
			if (stage == TestAttributeProcessStage.AfterSetUp ||
				stage == TestAttributeProcessStage.AfterFrontRestart)
			{
				// The service is needed only at the two applying stages. A null one there throws
				// ArgumentNullException.
				if (service == null)
					throw new ArgumentNullException("service");
				service.RemoteService.SettingsService.ViewChangeDelay = viewChangeDelay;
				// The constructor's controlProcessDelay is written to the setting named
				// ButtonClickDelay.
				service.RemoteService.SettingsService.ButtonClickDelay = controlProcessDelay;
			}
		}
	}
}
