/*
 * Sells one order paid in cash with change, end to end. The test opens the cafe shift as the
 * administrator and creates an order for table 5 in slot 0 with two dishes. It pays 200 in cash
 * and checks the change popup and the report service, then closes shifts until none is open.
 */
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Services;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;
using TestContext = Brarovo.Front.Automation.Tests.Framework.TestContext;

namespace Example
{
	/// <summary>
	/// An autotest as a user writes it: AutotestBase starts Front before the test and the
	/// framework's operations drive it.
	/// </summary>
	public class ShiftAutotest : AutotestBase
	{
		[Test]
		public void SellOrderInCashWithChange()
		{
			var view = CafeSession.OpenCafeSession(Users.Admin);
			Assert.AreEqual(0, view.Model.ClosedSessionsCount, "every register's shift is open");

			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 5 }, slot: 0);
			var sum = order.AddProducts(new[] { NomenclatureItems.Buterbrod, NomenclatureItems.Salad });
			// Read before paying, so the report check afterwards can compare the new cash sum
			// against it.
			var cashBefore = TestContext.ReportService.GetCurrentSum();

			order.GoToPaymentView().PayOrder(true, 200m);
			// The expected change is what was handed over minus the order sum, so a sum of 150
			// must show 50.
			TestContext.ViewManager.WaitForNavigate<IChangeViewPopup>().GetChange(200m - sum);
			TestContext.ReportService.CheckSumAfterPayment(200m, cashBefore, 200m - sum);
			Assert.AreEqual(sum, TestContext.ReportService.GetLastOrder().Sum, "the report has the order");

			// Each close returns a fresh view, and the loop reads the open count from that newest
			// view.
			while (view.Model.OpenSessionsCount > 0)
				view = CafeSession.CloseCafeSession(Users.Admin);
			Assert.AreEqual(0, view.Model.OpenSessionsCount, "every register's shift is closed");
		}
	}
}
