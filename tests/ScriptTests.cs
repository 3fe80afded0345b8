/*
 * Tests of ScriptRunner over PowerShell scripts embedded in this assembly under the given
 * namespace, and of RunScriptAttribute. The runner is expected to pass arguments, upload a script
 * once and then keep using the launcher's copy, log each call to the front log and fail for a name
 * it cannot find. The attribute must run its script only at the stage it was built with.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Brarovo.Front.Automation.Tests.Core;
using Brarovo.Front.Automation.Tests.Framework.Attributes;
using Brarovo.Front.StandIn;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests
{
	[TestFixture]
	public class ScriptTests : FrontTestBase
	{
		private const string Namespace = "Brarovo.Front.Automation.Tests.Framework.Tests";

		/// <summary>
		/// NUnit uses one fixture instance, so this runner and what it has uploaded are shared by
		/// all tests of this class.
		/// </summary>
		private readonly ScriptRunner runner = new ScriptRunner(typeof(ScriptTests).Assembly, Namespace);

		[Test]
		public void ScriptRunner_UploadsScriptOnceAndRunsItWithArguments()
		{
			var launcher = new FrontLaucherClient();
			// The embedded Echo script answers with a greeting for its Name argument.
			Assert.AreEqual("Hello, Front", runner.RunEmbeddedScript(launcher, "Echo", new Dictionary<string, string> { { "Name", "Front" } }));

			// The launcher's copy stays in use: the embedded script is not uploaded again.
			launcher.UploadScript(Namespace + ".Scripts.Echo.ps1", "'launcher copy'");
			// The launcher's copy answers even with no arguments, which shows the runner did not
			// upload the embedded script again.
			Assert.AreEqual("launcher copy", runner.RunEmbeddedScript(launcher, "Echo", null));
		}

		[Test]
		public void RunEmbeddedScript_LogsCallAndFailsForScriptNotInAssembly()
		{
			var error = Assert.Throws<InvalidOperationException>(() => RunEmbeddedScript("Missing", new Dictionary<string, string> { { "a", "1" } }));

			// The message names the assembly by its full name after the script name.
			StringAssert.StartsWith("Script 'Missing' not found in 'Brarovo.Front.Automation.Tests.Framework,", error.Message);
			StringAssert.Contains("Executing embedded script 'Missing'. Args: a = 1",
				File.ReadAllText(Path.Combine(FrontHost.CashServerFolder, "Logs", "front.log")));
		}

		[Test]
		public void RunScriptAttribute_RunsScriptAtItsStageOnly()
		{
			var mark = Path.Combine(Path.GetTempPath(), "front-runscript-attribute.txt");
			// Deleted first so that the file's presence can only come from a run of MarkRun during
			// this test.
			File.Delete(mark);
			var attribute = new RunScriptAttribute(TestAttributeProcessStage.AfterTearDown, "MarkRun");

			// No automation client is passed; at a stage other than its own the attribute must not
			// run the script.
			attribute.Process(TestAttributeProcessStage.AfterSetUp, new FrontLaucherClient(), null, runner);
			Assert.False(File.Exists(mark));

			attribute.Process(TestAttributeProcessStage.AfterTearDown, new FrontLaucherClient(), null, runner);
			Assert.True(File.Exists(mark));
		}
	}
}
