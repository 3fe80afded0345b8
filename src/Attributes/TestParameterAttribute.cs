/*
 * Base for class-level test attributes. Process gets a stage plus the launcher, service and script
 * runner, and each subclass ignores stages it does not handle.
 */
using System;
using Brarovo.Front.Automation.Tests.Core;

namespace Brarovo.Front.Automation.Tests.Framework.Attributes
{
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class TestParameterAttribute : Attribute
	{
		public abstract void Process(TestAttributeProcessStage stage, FrontLaucherClient launcher, AutomationClient service, ScriptRunner scriptRunner);
	}
}
