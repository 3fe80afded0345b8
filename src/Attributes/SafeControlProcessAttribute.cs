/*
 * Sets the timeout and interval the remote front uses to check whether a control is active. Both
 * values are re-applied after each set-up and after each front restart.
 */
using System;
using Brarovo.Front.Automation.Tests.Core;

namespace Brarovo.Front.Automation.Tests.Framework.Attributes
{
	public sealed class SafeControlProcessAttribute : TestParameterAttribute
	{
		private readonly TimeSpan timeout;

		private readonly TimeSpan interval;

		/// <summary>
		/// Both values are given in seconds as doubles, because a TimeSpan cannot be an attribute
		/// argument. For example, (5, 0.25) becomes a 5 s timeout and a 250 ms interval. NaN or
		/// out-of-range values throw here.
		/// </summary>
		public SafeControlProcessAttribute(double timeout, double interval)
		{
			this.timeout = TimeSpan.FromSeconds(timeout);
			this.interval = TimeSpan.FromSeconds(interval);
		}

		public override void Process(TestAttributeProcessStage stage, FrontLaucherClient launcher, AutomationClient service, ScriptRunner scriptRunner)
		{
			if (stage == TestAttributeProcessStage.AfterSetUp ||
				stage == TestAttributeProcessStage.AfterFrontRestart)
			{
				// A null service throws only at the two applying stages.
				if (service == null)
					throw new ArgumentNullException("service");
				service.RemoteService.SettingsService.ControlIsActiveCheckTimeout = timeout;
				service.RemoteService.SettingsService.ControlIsActiveCheckInterval = interval;
			}
		}
	}
}
