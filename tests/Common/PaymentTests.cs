/*
 * Payment tests run in the first register's shift. Orders are created on the admin's slots and
 * paid through the payment view, quick pay or prepayments. The tests cover mixed payment types
 * with change, refused combinations, zero payments, prepayments that exceed the sum, and payment
 * from the orders-by-waiter list. Where a payment completes, the report service supplies the order
 * sum or the cash sum used in the checks.
 */
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Services;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Prepayment;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Common
{
	/// <summary>
	/// Paying orders in the first register's shift; the report service follows each payment.
	/// </summary>
	[TestFixture]
	public class PaymentTests : ShiftTestBase
	{
		[Test]
		public void PayOrderFast_FastChequeReachesTheReport()
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateFastChequeOrder();
			order.AddProducts(new[] { NomenclatureItems.Bread, NomenclatureItems.Salad });

			// 140 is the 20 bread plus the 120 salad, in two items.
			order.PayOrderFast(sum: 140m, itemsCount: 2);
			Assert.AreEqual(140m, TestContext.ReportService.GetLastOrder().Sum);
		}

		[Test]
		public void TwoPaymentTypesWithChange_CashSumGrowsByCashLessChange()
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 6 }, 0);
			var number = order.Model.Order.Number;
			order.AddProducts(new[] { NomenclatureItems.Buterbrod, NomenclatureItems.Salad });
			// The cash sum is read before payment so that the check after it looks only at this
			// order's effect.
			var cashBefore = TestContext.ReportService.GetCurrentSum();

			var payment = order.GoToPaymentView();
			payment.SelectPaymentType(PaymentType.BankCard, "Visa");
			payment.SetPaymentSum(100m);
			payment.SelectPaymentType(PaymentType.Cash, "Наличные");
			// Passing false keeps the payment view open. The next call completes the payment with
			// change.
			payment.PayOrder(true, 100m, payOrder: false);
			payment.PayOrderWithChange();

			// The order is 170, of which 100 is paid by Visa and 70 is left for cash. The 100
			// handed in gives 30 change, so the cash sum grows by 70.
			Assert.AreEqual(cashBefore + 70m, TestContext.ReportService.GetCurrentSum(), "the cash less the change");
			// The second argument is passed to the report lookup as it stands.
			var report = TestContext.ReportService.GetOrderByNumber(number, 10);
			Assert.AreEqual(170m, report.Sum);
			// The report lists the items in the order they were added.
			CollectionAssert.AreEqual(new[] { NomenclatureItems.Buterbrod.Name, NomenclatureItems.Salad.Name }, report.Items);
		}

		[Test]
		public void PaymentRules_ChangeWithoutCashZeroPaymentAndReturnToOrder()
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 9 }, 1);
			order.AddProducts(new[] { NomenclatureItems.Bread });
			var payment = order.GoToPaymentView();

			payment.SelectPaymentType(PaymentType.BankCard, "Visa");
			payment.SetPaymentSum(50m);
			// 50 by card against the 20 bread would need change, which a card payment cannot give.
			payment.PayOrderWithNonZeroChange();
			// The card line is deleted by the partial name "Vis".
			payment.DeletePaymentItem("Vis");
			payment.SelectPaymentType(PaymentType.Cash, "Наличные");
			// A cash line with nothing entered is a zero payment. The zero-payment condition
			// deletes it and leaves the list empty.
			payment.PayOrder(false, condition: PaymentConditions.DeleteZeroPayment);
			Assert.IsEmpty(payment.lstPayments.Items);

			// Going back removes the payments, and the new payment view starts empty.
			order = payment.ReturnToOrderFromPaymentViewWithPaymentRemoval();
			var change = order.GoToPaymentView();
			change.PayOrder(true, 50m);
			// 50 in cash against 20 gives the 30 change that is asserted.
			TestContext.ViewManager.WaitForNavigate<IChangeViewPopup>().GetChange(30m);
			TestContext.ViewManager.WaitForNavigate<IOrdersByWaiterView>();
		}

		[Test]
		public void PaymentTypes_AskWhatTheyNeedAndUncombinableTypesStandAlone()
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 15 }, 4);
			order.AddProducts(new[] { NomenclatureItems.Salad });
			var payment = order.GoToPaymentView();

			// Each payment type is given what it asks for: a write-off reason, a customer name, a
			// voucher count or a comment.
			payment.SelectPaymentType(PaymentType.WriteOffType, "Списание", "За счет заведения");
			payment.SelectPaymentType(PaymentType.NonCash, "braratroCard фискальный", customerName: "Иван");
			payment.SelectPaymentType(PaymentType.NonCash, "Ваучер", voucherAmount: 2);
			// The account payment requires a comment and gets an empty one, so it is not added;
			// the list shows only the first three.
			payment.SelectPaymentType(PaymentType.NonCash, "Оплата по счету", commentIsRequired: true, commentText: string.Empty);
			CollectionAssert.AreEqual(new[] { "Списание", "braratroCard фискальный", "Ваучер" }, payment.lstPayments.Items.Select(p => p.Name));

			payment.SelectPaymentType(PaymentType.BankCard, "Золотая корона");
			// keepAllPayments keeps the three earlier lines, and the count confirms it.
			payment.DeleteAddedPayments(keepAllPayments: true);
			Assert.AreEqual(3, payment.lstPayments.Items.Count);
			payment.SelectPaymentType(PaymentType.BankCard, "Золотая корона");
			payment.DeleteAddedPayments(deleteAllPayments: true);
			payment.SelectPaymentType(PaymentType.Cash, "Наличные");
			// deleteUncombinablePayment removes the payments that cannot be combined, so cash is
			// added alone.
			payment.DeleteAddedPayments(deleteUncombinablePayment: true);
			payment.SetPaymentSum(100m);
			payment.SelectPaymentType(PaymentType.Cash, "Наличные (€)");
			// Two cash types both could give change, which the SeveralChangePaymentTypes condition
			// handles. Both lines stay in the list.
			payment.PayOrder(true, 100m, condition: PaymentConditions.SeveralChangePaymentTypes);
			CollectionAssert.AreEqual(new[] { "Наличные", "Наличные (€)" }, payment.lstPayments.Items.Select(p => p.Name));
			payment = payment.ReturnToOrderFromPaymentViewWithPaymentRemoval().GoToPaymentView();
			payment.SelectPaymentType(PaymentType.NonCash, "Плас-тек как скидка");
			// A payment type that works as a discount leads to the zero-payment-as-discount
			// condition before the test returns to the order.
			payment.PayOrder(true, condition: PaymentConditions.ZeroPaymentAsDiscount, paymentName: "Плас-тек как скидка");
			payment.ReturnToOrderFromPaymentViewWithPaymentRemoval();
		}

		[Test]
		public void Prepayments_NonFiscalDeletionTellsAndTheRestIsPaid()
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 10 }, 2);
			order.AddProducts(new[] { NomenclatureItems.Salad });

			// The 50 cash prepayment is deleted at once. The flag closes the non-fiscal message
			// shown on deletion.
			order.AddPrepayment(PaymentType.Cash, "Наличные", sum: 50m);
			order.DeletePrepayment(closeNonFiscalMessage: true);
			order.AddPrepayment(PaymentType.NonCash, "braratroCard фискальный", printCheque: true, customerName: "Иван");
			// No sum is given, and the whole 120 salad is prepaid.
			Assert.AreEqual(120m, order.Model.PrepaysSum);
			order.AddPrepayment(PaymentType.Cash, "Наличные", deletePreviousPrepay: true, sum: 30m);
			// deletePreviousPrepay removes the 120 before the 30 is added, so only 30 remains.
			Assert.AreEqual(30m, order.Model.PrepaysSum);

			order.PayOrderFast(sum: 120m, itemsCount: 1);
		}

		[Test]
		public void ExceedingPrepayment_IsKeptOrDeletedBeforeTheOrderIsPaid()
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 13 }, 1);
			order.AddProducts(new[] { NomenclatureItems.Salad, NomenclatureItems.Bread });
			// The card prepayment is made while the order holds both dishes. One dish is then
			// deleted, so the prepayment is larger than the order.
			order.AddPrepayment(PaymentType.BankCard, "Visa", printCheque: true);
			order.DeleteOrderItem();

			var payment = order.GoToPaymentView();
			// The first attempt cancels at the exceeding-prepayment question. The second deletes
			// the surplus and pays, and the report shows the 120 left.
			payment.PayOrder(false, condition: PaymentConditions.CancelIfExceedingPrepayment);
			payment = order.GoToPaymentView();
			payment.PayOrder(false, condition: PaymentConditions.DeleteExceedingPrepaymet);
			TestContext.ViewManager.WaitForNavigate<IOrdersByWaiterView>();
			Assert.AreEqual(120m, TestContext.ReportService.GetLastOrder().Sum);
		}

		[Test]
		public void PayOrderByWaiter_OwnOrderIsPrepaidAnotherWaitersIsRefused()
		{
			var ordersView = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView();
			ordersView.CreateOrder(new[] { 14 }, 3).AddProducts(new[] { NomenclatureItems.Tomato });
			ordersView = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView();
			// From the admin's list, 0 as the sum pays the exact amount, which later shows as a 50
			// prepayment.
			ordersView.PayOrderByWaiter(3, 0, Users.Admin.Name);

			PersonalSession.OpenPersonalSession(Waiter);
			// Waiter's attempt at the admin's order is the refused case.
			TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().PayOrderByWaiter(3, 0, Users.Admin.Name);

			PersonalSession.OpenPersonalSession(Users.Admin);
			var order = (IOrderEditView)TestContext.ViewManager.NavigateToOrderByWaiter(slot: 3);
			Assert.AreEqual(50m, order.Model.PrepaysSum);
			// The prepayment covers the full sum, so this payment closes the order and returns to
			// the orders list.
			order.GoToPaymentView().PayOrder(false, condition: PaymentConditions.FullSumPrepayment);
			TestContext.ViewManager.WaitForNavigate<IOrdersByWaiterView>();

			// A sum other than zero is entered in place of the exact one.
			TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 14 }, 3).AddProducts(new[] { NomenclatureItems.Tomato });
			// A new order in the same slot gets 30 from the list, and the order keeps exactly that
			// as its prepayment.
			TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().PayOrderByWaiter(3, 30, Users.Admin.Name);
			Assert.AreEqual(30m, ((IOrderEditView)TestContext.ViewManager.NavigateToOrderByWaiter(slot: 3)).Model.PrepaysSum);
		}
	}
}
