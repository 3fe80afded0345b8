/*
 * Turns highlighting of the active control on or off in the remote front's settings, once set-up
 * has finished.
 */
using System;
using Brarovo.Front.Automation.Tests.Core;

namespace Brarovo.Front.Automation.Tests.Framework.Attributes
{
	public sealed class TestVisualConfigAttribute : TestParameterAttribute
	{
		private readonly bool highlightActiveControl;

		public TestVisualConfigAttribute(bool highlightActiveControl)
		{
			this.highlightActiveControl = highlightActiveControl;
		}

		public override void Process(TestAttributeProcessStage stage, FrontLaucherClient launcher, AutomationClient service, ScriptRunner scriptRunner)
		{
			// Only AfterSetUp applies the flag. It is not re-applied after a front restart, unlike
			// the timing attributes.
			if (stage == TestAttributeProcessStage.AfterSetUp)
			{
				if (service == null)
					throw new ArgumentNullException("service");

				service.RemoteService.SettingsService.HighlightActiveControl = highlightActiveControl;
			}
		}
	}
}
