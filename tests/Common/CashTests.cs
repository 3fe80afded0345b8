/*
 * Tests cash operations, reading the current cash sum from the report service before each
 * operation and checking how it moves. Orders come from PaidOrder, which opens an order for a
 * table in a waiter slot, adds a salad, pays it fast and returns the number that the closed-orders
 * views use to find it. The last test reads GetCurrentSessionsCalculatedCashSum as one sum per
 * register, at index 0 and 1.
 */
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Services;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.MultiFr;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Common
{
	/// <summary>
	/// Closed orders, cash in and out, waiters' debts and orders over two registers; the first
	/// register's cash sum follows each of them.
	/// </summary>
	[TestFixture]
	public class CashTests : ShiftTestBase
	{
		[Test]
		public void ClosedOrders_PaymentTypeChangeAndStornoMoveTheCashSum()
		{
			var first = PaidOrder(16, 0);
			var second = PaidOrder(17, 1);
			// Read after both orders are paid, so only the payment type changes and stornos move
			// the sum.
			var cash = TestContext.ReportService.GetCurrentSum();

			var closed = TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().GetClosedOrder(first);
			closed.ChangePaymentTypeInClosedOrder("Visa");
			// CheckSumAfterPayment compares against this base: 120 with the first order moved to
			// Visa, 240 once both orders are stornoed.
			TestContext.ReportService.CheckSumAfterPayment(120m, cash);
			closed.ChangePaymentTypeInClosedOrder("Наличные");
			closed.GoBack<ICurrentClosedOrdersView>();

			TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().StornoOrder(first);
			TestContext.ViewManager.WaitForNavigate<ICurrentClosedOrdersView>().StornoOrder(second, true);
			TestContext.ReportService.CheckSumAfterPayment(240m, cash);
		}

		[Test]
		public void PayInOut_TypeOnTheSecondPageTakesCashOut()
		{
			var cash = TestContext.ReportService.GetCurrentSum();

			var additional = TestContext.ViewManager.ForceNavigateToAdditionalOperationsView();
			// Made with the waiter's card, the operation fails inside the helper's own assertions,
			// and the sum is checked unchanged.
			Assert.Throws<AssertionException>(() => additional.PayInOut("Оплата поставщику", "счет 15", 300, Waiter), "the waiter's card is refused");
			Assert.AreEqual(cash, TestContext.ReportService.GetCurrentSum());

			// Swiping the admin's card authorises a retry on the same view.
			TestContext.SlideCardService.Auth(Users.Admin.Card);
			TestContext.ViewManager.WaitForNavigate<IAdditionalOperationsView>().PayInOut("Оплата поставщику", "счет 15", 300, Users.Admin);
			Assert.AreEqual(cash - 600m, TestContext.ReportService.GetCurrentSum());
		}

		[Test]
		public void WaiterDebts_OrderPaidToTheWaiterIsTakenIn()
		{
			var ordersView = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView();
			ordersView.CreateOrder(new[] { 18 }, 2).AddProducts(new[] { NomenclatureItems.Bread });
			// The order created just above in slot 2 is paid to the waiter, so a debt appears in
			// the list below.
			TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().PayOrderByWaiter(2, 0);

			TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().btnWaiterDebts.Click();
			var debts = TestContext.ViewManager.WaitForNavigate<IWaiterDebtListView>();
			debts.DebtVerification(Waiter);
			// Read after the debt is verified and before it is taken in, so the check below sees
			// only this debt's 20.
			var cash = TestContext.ReportService.GetCurrentSum();
			debts.IntroductionDebts(0, 1, Users.Admin.Name);
			Assert.IsEmpty(debts.lstDebts.Items);
			TestContext.ReportService.CheckSumAfterPayment(20m, cash);
			debts.DebtVerification(Users.Admin);
			// Without a waiter, the card swiped is the current user's.
			TestContext.SlideCardService.Auth();
			debts.DebtVerification();
		}

		[Test]
		public void TwoRegisters_SplitOrderIsPaidRegisterByRegister()
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 19 }, 3);
			order.AddProducts(new[] { NomenclatureItems.Salad, NomenclatureItems.Hamburger });
			// The 40 prepaid in cash goes to "Касса 2", the register at index 1 of the sums below.
			order.AddPrepaymentMultiFR(PaymentType.Cash, "Касса 2", "Наличные", sum: 40m);

			order.PayOrderFastMultiFr(sum: 120m, splitOrder: true);
			// The second register is expected at 40 plus 60, the prepayment included.
			Assert.AreEqual(40m + 60m, TestContext.ReportService.GetCurrentSessionsCalculatedCashSum()[1]);

			// Both registers' sums are captured so the second split order is checked as
			// increments: 120 to the first, 100 to the second, 220 in all.
			var cash = TestContext.ReportService.GetCurrentSessionsCalculatedCashSum();
			order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 19 }, 3);
			order.AddProducts(new[] { NomenclatureItems.Salad, NomenclatureItems.Hamburger });
			order.PayOrderFixedSumMFR(splitOrder: true);
			TestContext.ViewManager.WaitForNavigate<IOrdersByWaiterView>();
			Assert.AreEqual(220m, TestContext.ReportService.GetLastOrder().Sum);
			Assert.AreEqual(new[] { cash[0] + 120m, cash[1] + 100m }, TestContext.ReportService.GetCurrentSessionsCalculatedCashSum());
		}

		private static int PaidOrder(int table, int slot)
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { table }, slot);
			order.AddProducts(new[] { NomenclatureItems.Salad });
			var number = order.Model.Order.Number;
			order.PayOrderFast();
			return number;
		}
	}
}
