/*
 * Captures the clock in UTC before set-up and passes it to SystemTimeHelper.SetSystemTime after
 * tear-down.
 */
using System;
using Brarovo.Front.Automation.Tests.Core;
using Brarovo.Front.Automation.Tests.Framework.Helpers;


namespace Brarovo.Front.Automation.Tests.Framework.Attributes
{
	public sealed class SystemTimeChangeAttribute : TestParameterAttribute
	{
		/// <summary>
		/// Carries the value between the two stages. If AfterTearDown runs without a BeforeSetUp,
		/// it still holds default(DateTime). The stored value is the set-up instant itself, so the
		/// time the test took is not added back.
		/// </summary>
		private DateTime currentDateTime;

		public override void Process(TestAttributeProcessStage stage, FrontLaucherClient launcher, AutomationClient service, ScriptRunner scriptRunner)
		{
			switch (stage)
			{
				case TestAttributeProcessStage.BeforeSetUp:
					currentDateTime = DateTime.Now.ToUniversalTime();
					break;

				case TestAttributeProcessStage.AfterTearDown:
					SystemTimeHelper.SetSystemTime(currentDateTime);
					break;
			}
		}
	}
}
