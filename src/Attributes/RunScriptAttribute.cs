/*
 * Runs one embedded script, chosen when the attribute is applied, through the script runner at a
 * single chosen stage. Every other stage returns at once.
 */
using Brarovo.Front.Automation.Tests.Core;

namespace Brarovo.Front.Automation.Tests.Framework.Attributes
{
	public sealed class RunScriptAttribute : TestParameterAttribute
	{
		private readonly TestAttributeProcessStage stage;

		private readonly string scriptName;

		public RunScriptAttribute(TestAttributeProcessStage stage, string scriptName)
		{
			this.stage = stage;
			this.scriptName = scriptName;
		}

		public override void Process(TestAttributeProcessStage currentStage, FrontLaucherClient launcher, AutomationClient service, ScriptRunner scriptRunner)
		{
			// The stage is compared with the stored one, so the attribute can target any
			// TestAttributeProcessStage value, including fixture and restart stages.
			if (currentStage != stage)
				return;

			scriptRunner.RunEmbeddedScript(launcher, scriptName, null);
		}
	}
}
