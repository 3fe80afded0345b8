/*
 * At the AfterSetUp and AfterFrontRestart stages, switches on the remote override that allows
 * login while the application is inactive. All other stages do nothing.
 */
using System;
using Brarovo.Front.Automation.Tests.Core;


namespace Brarovo.Front.Automation.Tests.Framework.Attributes
{
	public sealed class AllowLoginWithInactiveAppAttribute : TestParameterAttribute
	{
		public override void Process(TestAttributeProcessStage stage, FrontLaucherClient launcher, AutomationClient service, ScriptRunner scriptRunner)
		{
			if (stage == TestAttributeProcessStage.AfterSetUp ||
				stage == TestAttributeProcessStage.AfterFrontRestart)
			{
				// The service is required only at these two stages. A null service here throws
				// ArgumentNullException, while other stages accept null.
				if (service == null)
					throw new ArgumentNullException("service");
				service.RemoteService.OverrideSettingsService.AllowLoginWithInactiveApplication.Override(true);
			}
		}
	}
}
