/*
 * End-to-end tests of deliveries, driven through the deliveries list and the delivery edit,
 * closed-order and payment views. Each test creates a delivery, keeps its order number and reopens
 * it by that number from the list, so later steps act on the same delivery whatever else the list
 * holds. Status checks read the list after each action. At the close, the first test hands control
 * to the payment view and then asks the report service for the paid sum.
 */
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Services;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Discounts;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Common
{
	[TestFixture]
	public class DeliveryTests : ShiftTestBase
	{
		[Test]
		public void CourierDelivery_MovesThroughEachStatusAndIsPaidAtTheClose()
		{
			var list = TestContext.ViewManager.NavigateToDeliveriesListView();
			// The customer comes from the first phone number of the chosen client. The two
			// products together give the 170 asserted from the report at the end.
			var edit = list.CreateDelivery(DeliveryClients.MariyaPavlovna.PhoneNumbers[0], new[] { NomenclatureItems.Buterbrod, NomenclatureItems.Salad });
			var number = edit.Model.Order.Number;
			edit.ChoiceDeliveryType(OrderTypes.DeliveryCourier);
			edit.SetRandomAddress();
			edit.SaveDelivery();
			// This local function reads the list again on every call, so each assert sees the
			// status left by the action before it. Single fails the test if the number is missing
			// from the list or appears twice.
			DeliveryStatus Status() => list.lstDeliveries.Items.Single(d => d.Number == number).Status;
			Assert.AreEqual(DeliveryStatus.NotPrinted, Status());

			list.PrintDelivery(number);
			Assert.AreEqual(DeliveryStatus.InProcess, Status());
			list.OpenDelivery(number);
			// The edit view is awaited again before each call rather than held in a variable. The
			// bill is printed twice before the delivery is marked cooked.
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().PrintDeliveryBill();
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().PrintDeliveryBill();
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().CookedDelivery();
			Assert.AreEqual(DeliveryStatus.Cooked, Status());
			list.OpenDelivery(number);
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().SendDelivery();
			Assert.AreEqual(DeliveryStatus.Sent, Status());
			list.OpenDelivery(number);
			// Once the delivery is Sent, opening it leads to the closed-order view, not the edit
			// view, for the last status and for the close.
			TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().DeliveredDelivery();
			Assert.AreEqual(DeliveryStatus.Delivered, Status());

			list.OpenDelivery(number);
			TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CloseDelivery();
			// Closing leads to the payment view. Only after PayOrder does the list report the
			// delivery as no longer open.
			TestContext.ViewManager.WaitForNavigate<IPaymentView>().PayOrder(true);
			list.CheckDeliveryIsNotOpened(number);
			// 170 is the Buterbrod and Salad sum: 50 plus 120.
			Assert.AreEqual(170m, TestContext.ReportService.GetOrderByNumber(number).Sum);
		}

		[Test]
		public void PrepaidDeliveries_AreClosedInOneGo()
		{
			var list = TestContext.ViewManager.NavigateToDeliveriesListView();
			// This pickup delivery has random required customer data, and the bread is its only
			// product.
			var edit = list.CreatePickupDelivery();
			edit.SetRandomRequiredCustomerProperties();
			edit.AddProducts(new[] { NomenclatureItems.Bread });
			edit.AddDeliveryPrepayment(Users.Admin);
			var number = edit.Model.Order.Number;
			edit.SaveDelivery();

			// The prepayment is saved with the delivery, so a fast close with the self-service
			// order type is enough to finish it.
			list.CloseDeliveryFast(number, OrderTypes.DeliverySelfService);
			list.CheckDeliveryIsNotOpened(number);

			edit = list.CreateDelivery(DeliveryClients.Kseniya.PhoneNumbers[1], new[] { NomenclatureItems.Tomato });
			edit.SetRandomAddress();
			edit.AddDeliveryPrepayment(Users.Admin);
			number = edit.Model.Order.Number;
			edit.SaveDelivery();
			// The courier delivery is taken through the listed statuses in the given order before
			// it is closed. The test then checks that it no longer shows as open.
			list.ChangeDeliveryStatus(new[] { DeliveryStatus.NotPrinted, DeliveryStatus.InProcess, DeliveryStatus.Sent, DeliveryStatus.Delivered }, number, OrderTypes.DeliveryCourier);
			list.CheckDeliveryIsNotOpened(number);
		}

		[Test]
		public void CourierDelivery_SavedWithTheCardsDiscountAndLeftWithoutSaving()
		{
			var list = TestContext.ViewManager.NavigateToDeliveriesListView();
			var edit = list.CreateDelivery();
			edit.SetRandomRequiredCustomerProperties();
			// The card number is typed straight into the field. The discount it brings shows in
			// the 108 asserted below: the 120 salad less 12.
			edit.txtCustomerCardNumber.Text = "981";
			edit.AddProducts(new[] { NomenclatureItems.Salad });
			edit.SelectCourier(Users.Admin);
			var number = edit.Model.Order.Number;
			edit.SaveDelivery(true);
			list.OpenDelivery(number);
			Assert.AreEqual(108m, TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().Model.Order.Sum);

			// The view is awaited again after the sum check so that the edit view is current
			// before more products are added.
			edit = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
			edit.AddProducts(new[] { NomenclatureItems.Bread });
			// Exiting with false leaves without saving, so the bread is dropped.
			edit.ExitFromDelivery(false);
			list.OpenDelivery(number);
			edit = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
			Assert.AreEqual(108m, edit.Model.Order.Sum, "the bread left unsaved is gone");
			edit.AddDiscounts(new[] { Discounts.FixedDiscountFifty });
			edit.SaveDelivery();
			list.OpenDelivery(number);
			edit = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
			// 108 less the fixed 50 gives 58.
			Assert.AreEqual(58m, edit.Model.Order.Sum, "a discount alone is a change that is saved");
			edit.OpenDeliveryOrderTab();
			Assert.IsFalse(edit.txtCustomerName.IsActive, "the customer tab is hidden");
			// Locking from the delivery leads to the login view, which the next line waits for.
			edit.Delivery_btnLockClick();
			TestContext.ViewManager.WaitForNavigate<ILoginView>();
		}
	}
}
