using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Example
{
	/// <summary>
	/// An autotest as a user writes it: AutotestBase starts Front before the test and the
	/// framework's operations drive it.
	/// </summary>
	public class ShiftAutotest : AutotestBase
	{
		[Test]
		public void OpenAndCloseShift()
		{
			var view = CafeSession.OpenCafeSession(Users.Admin);
			Assert.AreEqual(0, view.Model.ClosedSessionsCount, "every register's shift is open");

			while (view.Model.OpenSessionsCount > 0)
				view = CafeSession.CloseCafeSession(Users.Admin);

			Assert.AreEqual(0, view.Model.OpenSessionsCount, "every register's shift is closed");
		}
	}
}
