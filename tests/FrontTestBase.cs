using Brarovo.Front.Automation.Tests.Core;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests
{
	/// <summary>
	/// Each fixture starts from Front's baseline: Front is stopped and its stored entities deleted
	/// before the fixture's first test, as after a failed test.
	/// </summary>
	public abstract class FrontTestBase : AutotestBase
	{
		[OneTimeSetUp]
		public void StartFromBaseline()
		{
			var launcher = new FrontLaucherClient();
			launcher.KillFront();
			launcher.DeleteItem("EntitiesStorage");
		}
	}
}
