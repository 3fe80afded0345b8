using Brarovo.Front.Automation.Tests.Core;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests
{
	/// <summary>
	/// Each fixture starts from Front's baseline: Front is stopped and its stored entities deleted
	/// before the fixture's first test, as after a failed test.
	/// </summary>
	public abstract class FrontTestBase : AutotestBase
	{
		/// <summary>
		/// A user of the front's data without the admin's rights, such as opening a shift.
		/// </summary>
		protected static readonly User Waiter = new User("Официант Иванов", "200300", "2222");

		[OneTimeSetUp]
		public void StartFromBaseline()
		{
			var launcher = new FrontLaucherClient();
			launcher.KillFront();
			launcher.DeleteItem("EntitiesStorage");
		}
	}

	/// <summary>
	/// Fixtures whose tests start with every register's shift open.
	/// </summary>
	public abstract class ShiftTestBase : FrontTestBase
	{
		[SetUp]
		public void OpenShift()
		{
			CafeSession.OpenCafeSession(Users.Admin);
		}
	}
}
