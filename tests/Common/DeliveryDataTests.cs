/*
 * Walks deliveries through the deliveries list and the edit and closed views: entering, picking
 * and keeping a customer's data, following a saved delivery through cooking, printing, sending,
 * delivering, closing and payment while helpers check which fields and buttons are active, and
 * cancelling or returning deliveries at each stage. Delivery numbers come from the order model or
 * the list and are used to reopen the same delivery through the list. Printed builds the printed,
 * open pickup deliveries that the cancel test starts from.
 */
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.DeliveryCommon;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using Brarovo.Front.StandIn;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Common
{
	/// <summary>
	/// A delivery's customer data, its cancelling and returning, and the checks of which fields
	/// and buttons its state and status allow.
	/// </summary>
	[TestFixture]
	public class DeliveryDataTests : ShiftTestBase
	{
		[Test]
		public void CustomerData_IsTypedPickedAndKept()
		{
			var list = TestContext.ViewManager.NavigateToDeliveriesListView();
			var edit = list.CreateDelivery();
			// The empty unsaved state is checked before anything is typed; the same check after a
			// customer, address and product are entered uses the state with required fields.
			edit.CheckDeliveryActiveFields(NewDeliveryState.DeliveryNotSavedAndEmpty);
			edit.FillDeliveryClientInfo("Анна", "Смирнова", "+79990000001", "555", "постоянный гость", "anna@mail.ru");
			edit.CreateNewStreet("Садовая", Cities.Kazan.Name);
			edit.AddDeliveryAddress("Лен", "1", "2", "3", "4", "5", "6", "у подъезда");
			edit.AddPhone("+79990000002");
			edit.EditPhone("+79990000002", "+79990000003");
			// Typed by keyboard over the data filled above, so the name and phone asserted later
			// are these.
			edit.FillDeliveryClientInfoByKeyboard("Анна Мария", "Смирнова-Орлова", "+79990000004");
			edit.AddDeliveryAddress("Ленина", "7", flat: "12");
			edit.AddDeliveryOrderCommentByKeyboard("к 19:00");
			edit.AddProducts(new[] { NomenclatureItems.Salad });
			edit.AddGuestByDiscountPopup();
			edit.CheckDeliveryActiveFields(NewDeliveryState.DeliveryNotSavedAndWithRequiredFields);
			edit.SetDeliveryProblem(true, "опоздание");
			edit.SetDelivery_BlackList(true, "не платит");
			edit.CheckProblemFields();
			edit.CheckBlackListFiels();

			Assert.AreEqual("Анна Мария", edit.txtCustomerName.Text);
			Assert.AreEqual("12", edit.txtFlat.Text);
			Assert.AreEqual("к 19:00", edit.txtComments.Text);
			Assert.AreEqual("Ленина", FrontHost.Running.State.Orders.Last().Delivery.Street, "the street has no control");
			edit.btnCustomerPhoneSelect.Click();
			var phones = TestContext.ViewManager.WaitForNavigate<IStringListEditPopup>();
			// Three phones remain: the first typed, the added one after its edit to …003, and the
			// one typed by keyboard; …002 is gone because it was edited.
			CollectionAssert.AreEqual(new[] { "+79990000001", "+79990000003", "+79990000004" }, phones.lstItems.Items.Select(p => p.Value));
			phones.btnClose.Click();
			edit.btnProblem.Click();
			var problem = TestContext.ViewManager.WaitForNavigate<IDeliveryProblemPopup>();
			Assert.IsTrue(problem.chkProblem.IsChecked);
			problem.btnCancel.Click();
			edit.btnBlackListInfo.Click();
			var blackList = TestContext.ViewManager.WaitForNavigate<ICustomerBlackListInfoEditPopup>();
			Assert.IsTrue(blackList.chkInBlackList.IsChecked);
			blackList.btnOk.Click();
			Assert.AreEqual(2, edit.Model.Order.Items.OfType<IOrderGuestModel>().Count());

			// Saved, the customer's card is kept; a phone added alone is a change, also on the card.
			var number = edit.Model.Order.Number;
			edit.SaveDelivery();
			list.OpenDelivery(number);
			edit = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
			edit.AddPhone("+79990000005");
			edit.SaveDelivery();
			// A new delivery started from the phone added alone finds the saved customer, so the
			// name comes back filled.
			edit = list.CreateDelivery("+79990000005");
			Assert.AreEqual("Анна Мария", edit.txtCustomerName.Text);
			edit.OpenDeliveryOrderTab();
			edit.GoToAdditionalOperationsView();
		}

		[Test]
		public void StateChecks_FollowTheDeliveryThroughItsStatuses()
		{
			var list = TestContext.ViewManager.NavigateToDeliveriesListView();
			var edit = list.CreateDelivery(DeliveryClients.Kseniya.PhoneNumbers[0], new[] { NomenclatureItems.Bread });
			edit.FillDeliveryAddressInfoByKeyboard("Кольцевая", "7", flat: "12");
			// This first delivery is only typed and left unsaved; the second, saved, is the one
			// followed through the statuses.
			edit.ExitFromDelivery(false);
			edit = list.CreateDelivery(DeliveryClients.Kseniya.PhoneNumbers[0], new[] { NomenclatureItems.Bread });
			edit.FillDeliveryAddressInfo("Герц", "1", "2", "3", "4", "5", "6", "у подъезда");
			var number = edit.Model.Order.Number;
			edit.SaveDelivery();
			list.OpenDelivery(number);
			edit = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
			// Reopened after saving, the delivery is in the time-to-cook state; after the bill is
			// printed and the delivery reopened, the bill button is checked as the copy one.
			edit.CheckDeliveryActiveFields(NewDeliveryState.DeliveryTimeToCook);
			edit.CheckDeliveryBillButton();
			edit.PrintDeliveryBill();
			edit.ExitFromDelivery(false);
			list.OpenDelivery(number);
			edit = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
			edit.CheckDeliveryBillButton(isCopy: true);
			edit.SetDelivery_BlackList();
			edit.PrintDelivery();

			list.OpenDelivery(number);
			// Each status change is followed by reopening from the list and checking the fields
			// that status allows: printed, then prepared.
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().CheckDeliveryActiveFields(NewDeliveryState.DeliveryPrint);
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().CookedDelivery();
			list.OpenDelivery(number);
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().CheckDeliveryActiveFields(NewDeliveryState.DeliveryPrepared);
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().SendDelivery(choiceCourier: false);
			list.OpenDelivery(number);
			// Once sent, the delivery opens in the closed delivery view, which is reused for its
			// remaining steps.
			var closed = TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			closed.CheckProblemFields();
			closed.DeliveredDelivery();
			list.OpenDelivery(number);
			closed.DelCheckActiveFieldsClosed(DeliveryStatus.Delivered);
			// A delivered delivery must fail the not-approved check, showing the two checks
			// differ.
			Assert.Throws<AssertionException>(() => closed.DelCheckActiveFieldsClosed(DeliveryStatus.NotApproved));
			closed.ExitFromDelivery(false);
			list.OpenDelivery(number);
			closed.CloseDelivery();
			TestContext.ViewManager.WaitForNavigate<IPaymentView>().PayOrder(true);
			// Set so that the closed and paid delivery is shown in the list and can be reopened.
			list.chkShowClosed.IsChecked = true;
			list.OpenDelivery(number);
			closed.CheckProblemFields(false);
			closed.CheckBlackListFiels(false);
			closed.ExitFromDelivery(false);

			edit = list.CreateDelivery(DeliveryClients.MariyaPavlovna.PhoneNumbers[0]);
			edit.SetRandomRequiredCustomerProperties();
			edit.SaveDelivery();
			// The delivery just saved is taken as the last item in the list.
			list.OpenDelivery(list.lstDeliveries.Items.Last().Number);
			// Unconfirmed, it opens in the closed view as not approved, with customer fields that
			// cannot be edited.
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().btnUnconfirm.Click();
			list.OpenDelivery(list.lstDeliveries.Items.Last().Number);
			closed.DelCheckActiveFieldsClosed(DeliveryStatus.NotApproved);
			closed.CheckDeliveryNotEditableCustomerFields();
			closed.Delivery_btnLockClick();
		}

		[Test]
		public void CancelAndReturn_NotPrintedPrintedSentAndClosedDeliveries()
		{
			var list = TestContext.ViewManager.NavigateToDeliveriesListView();
			var edit = list.CreateDelivery(DeliveryClients.Ivan.PhoneNumbers[0], new[] { NomenclatureItems.Bread, NomenclatureItems.Tomato });
			// Neither dish was printed, so deleting them leaves the order empty before the bread
			// is added back.
			edit.DeleteNotPrintedDishes();
			Assert.IsEmpty(edit.Model.Order.Items);
			edit.AddProducts(new[] { NomenclatureItems.Bread });
			edit.SetRandomAddress();
			edit.SaveDelivery();
			var first = list.lstDeliveries.Items.Last().Number;
			list.OpenDelivery(first);
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().ReturnNotPrintedOrder();
			// A cancelled delivery must no longer open from the list.
			list.CheckDeliveryIsNotOpened(first);

			// Printed returns with the delivery already open, so the return acts on it directly.
			var second = Printed(list);
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().ReturnPrintedOrder(true);
			list.CheckDeliveryIsNotOpened(second);

			var third = Printed(list);
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().CloseDelivery();
			list.OpenDelivery(third);
			// The third delivery is closed before it is cancelled; the fourth is also delivered
			// and paid before it is returned.
			TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CancelDelivery();
			list.CheckDeliveryIsNotOpened(third);

			var fourth = Printed(list);
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().CloseDelivery();
			list.OpenDelivery(fourth);
			TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().DeliveredDelivery();
			list.OpenDelivery(fourth);
			TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CloseDelivery();
			TestContext.ViewManager.WaitForNavigate<IPaymentView>().PayOrder(true);
			list.ReturnDelivery(fourth);
			edit = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
			// Returning a paid delivery brings it back into process in the edit view.
			Assert.AreEqual(DeliveryStatus.InProcess, edit.Model.Delivery.Status);
			edit.Delivery_btnLockClick();
		}

		/// <summary>
		/// A new pickup delivery, saved, printed and opened again.
		/// </summary>
		private static int Printed(IDeliveriesListView list)
		{
			var edit = list.CreatePickupDelivery();
			edit.SetRandomRequiredCustomerProperties();
			edit.AddProducts(new[] { NomenclatureItems.Sausage });
			// The number is read before saving so the list can print and reopen this delivery.
			var number = edit.Model.Order.Number;
			edit.SaveDelivery();
			list.PrintDelivery(number);
			list.OpenDelivery(number);
			return number;
		}
	}
}
