/*
 * Just before tear-down, blocks until the remote system service has sent its entities. The wait
 * happens only when the test has passed.
 */
using Brarovo.Front.Automation.Tests.Core;
using NUnit.Framework;


namespace Brarovo.Front.Automation.Tests.Framework.Attributes
{
	public sealed class CheckUploadQueueAttribute : TestParameterAttribute
	{
		public override void Process(TestAttributeProcessStage stage, FrontLaucherClient launcher, AutomationClient service, ScriptRunner scriptRunner)
		{
			if (stage != TestAttributeProcessStage.BeforeTearDown)
				return;

			// NUnit's current result is read at BeforeTearDown. Any outcome other than Passed,
			// such as Failed, Skipped or Inconclusive, returns without waiting.
			if (NUnit.Framework.TestContext.CurrentContext.Result.Outcome.Status != NUnit.Framework.Interfaces.TestStatus.Passed)
				return;
			
			service.RemoteService.SystemService.WaitForEntitiesSend();
		}
	}
}
