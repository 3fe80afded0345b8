/*
 * Tests of pizzas, reserves and banquet tables. Pizzas are built from halves and common modifiers
 * in an order and in a delivery, with the sums checked after each step. Reserves are created on
 * one day or the next, and the day each one opens on decides whether it can become an order. A
 * table held by a reserve either keeps the reserve when an order moves in, or loses it when the
 * reserve is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Exceptions;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Models;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Moving;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.PizzaCommon;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Reserves;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Common
{
	[TestFixture]
	public class PizzaAndReserveTests : ShiftTestBase
	{
		[Test]
		public void AddPizza_HalvesAndACommonModifier()
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 29 }, 0);

			// AddPizza returns the sum of the vegetarian and meat halves: 240.
			Assert.AreEqual(240m, order.AddPizza(NomenclatureItems.VegeterianPizza, split: true, secondPizza: NomenclatureItems.MeatPizza));
			// The check fails if any preset modifier group holds a null item.
			Assert.False(NomenclatureItems.NomenclatureModifiersGroupValues.Any(g => g.Items.Contains(null)), "each preset group holds its items");
			order.AddPizzaCommonModifiers(new Dictionary<NomenclatureItem, NomenclatureModifiersGroup> { [NomenclatureItems.Onion] = NomenclatureItems.VegeterianPizzaToppings });
			CollectionAssert.AreEqual(new[] { "1/2 Пицца Вегетарианская", "1/2 Пицца Мясная" }, order.Model.GetAllComponents().Select(c => c.Name));
			// The onion adds 10 to the 240.
			Assert.AreEqual(250m, order.Model.Sum);
			var pineapple = new NomenclatureItem("Ананас", 0m, "0000", 0);
			// An item made here is not on the menu, so it cannot be found and the call throws. The
			// edit popup stays open, and the next line closes it.
			Assert.Throws<UnexpectedBehaviorException>(() => order.AddPizzaCommonModifiers(new Dictionary<NomenclatureItem, NomenclatureModifiersGroup> { [pineapple] = NomenclatureItems.VegeterianPizzaToppings }),
				"a modifier not on the menu is not found");
			TestContext.ViewManager.WaitForNavigate<ICompoundOrderItemEditPopup>().btnOk.Click();

			order.AddPizza(NomenclatureItems.PizzaPepperoni, precheque: true);
			// Adding with a pre-cheque moves the order to Check.
			Assert.AreEqual(TableServiceState.Check, order.Model.State);

			// A delivery's pizza takes its common modifiers the same way.
			var delivery = TestContext.ViewManager.NavigateToDeliveriesListView().CreateDelivery(DeliveryClients.Ivan.PhoneNumbers[0]);
			delivery.AddProducts(new[] { NomenclatureItems.MeatPizza });
			// The pizza's edit popup opens on adding it and is confirmed before the common
			// modifier is set.
			TestContext.ViewManager.WaitForNavigate<ICompoundOrderItemEditPopup>().btnOk.Click();
			delivery.AddPizzaCommonModifiers(new Dictionary<NomenclatureItem, NomenclatureModifiersGroup> { [NomenclatureItems.Bacon] = NomenclatureItems.MeatPizzaToppings });
			Assert.AreEqual(690m, delivery.Model.Order.Sum);
			// The delivery is left without saving.
			delivery.ExitFromDelivery(false);
		}

		[Test]
		public void Reserves_TomorrowsIsKeptTodaysBecomesAnOrder()
		{
			var list = TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().NavigateToReserveList();
			// The list moves to the next day before the first reserve is created.
			list.btnNextDay.Click();
			list.CreateReserveForNewGuest().SetTable(5, Sections.Hall).GoBack<IReservesListView>();
			var today = list.CreateReserveForNewGuest().SetTable(6);
			today.btnCustomerAdditionalInfo.Click();
			var info = TestContext.ViewManager.WaitForNavigate<ICustomerAdditionalInfoEditPopup>();
			// The generated customer's e-mail is checked for the expected domain.
			StringAssert.Contains("@mail.ru", info.txtCustomerEmail.Text);
			info.btnOk.Click();
			today.GoBack<IReservesListView>();

			// Each Single call expects exactly one reserve on the list's current day, so a second
			// reserve there fails the test.
			var reserve = list.lstReserves.Items.Single();
			list.btnNextDay.Click();
			var tomorrow = list.lstReserves.Items.Single();
			list.btnChangeDay.Click();
			// The date popup is awaited twice: once to set today and once to confirm.
			TestContext.ViewManager.WaitForNavigate<IDatePopup>().calDate.Date = DateTime.Today;
			TestContext.ViewManager.WaitForNavigate<IDatePopup>().btnOk.Click();

			// The other day's reserve cannot be opened from today. The call returns false, and the
			// edit view opened by it is closed.
			Assert.IsFalse(list.NavigateToReserve(tomorrow, DateTime.Today.AddDays(1)));
			TestContext.ViewManager.WaitForNavigate<IReserveEditView>().GoBack<IReservesListView>();
			Assert.IsTrue(list.NavigateToReserve(reserve));
			TestContext.ViewManager.WaitForNavigate<IReserveEditView>().TransferReserveToOrder();
			// Turning today's reserve into an order removes it from the reserve list.
			Assert.IsEmpty(TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().NavigateToReserveList().lstReserves.Items);
		}

		[Test]
		public void TransferOrder_TableWithABanquetIsFreedOrShared()
		{
			var list = TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().NavigateToReserveList();
			list.CreateReserveForNewGuest().SetTable(12, Sections.Hall).GoBack<IReservesListView>();
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 11 }, 3);

			// Moving into the reserved table while ignoring the reserve keeps the reserve, and one
			// remains.
			order.TransferOrder(12, ignoreReserve: true);
			Assert.AreEqual(1, TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().NavigateToReserveList().lstReserves.Items.Count);
			TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().GoToOrderByTableNumber(12);
			// The order is moved to its own table again, this time cancelling the reserve, which
			// empties the list.
			TestContext.ViewManager.WaitForNavigate<IOrderEditView>().TransferOrder(12, cancelReserve: true);
			Assert.IsEmpty(TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().NavigateToReserveList().lstReserves.Items);
		}
	}
}
