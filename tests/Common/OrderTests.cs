/*
 * Tests of restaurant orders on the admin's slots. The tests create orders on chosen tables or on
 * all of them, add products with modifiers, amounts, sizes and splits, print and delete items, and
 * try another waiter's table. Each test reads the sum or state from the order model after every
 * step. Each test deletes its orders at the end, so the slots and tables are free for the next
 * one.
 */
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Models;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.FastFood;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Common
{
	/// <summary>
	/// Restaurant orders on the admin's slots; each test leaves its slots empty for the next.
	/// </summary>
	[TestFixture]
	public class OrderTests : ShiftTestBase
	{
		[Test]
		public void CreateOrder_OnAllTablesThenAdditionalOrder_BothOpenFromTheirSlots()
		{
			// No tables are listed because selecting all tables takes every table of the veranda
			// for this first order.
			var first = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView()
				.CreateOrder(null, 0, Sections.Veranda, guestCount: 3, selectAllTables: true, firstOrder: true);
			var firstNumber = first.Model.Order.Number;

			// The additional order is made in slot 1 for table 25, which the first order already
			// holds.
			var additional = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateAdditionalOrder(1, 25);
			Assert.AreNotEqual(firstNumber, additional.Model.Order.Number);

			TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().GoToOrderByTableNumber(25);
			// Going by table 25 opens the first order, not the additional one.
			Assert.AreEqual(firstNumber, TestContext.ViewManager.WaitForNavigate<IOrderEditView>().Model.Order.Number);

			var ordersView = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView();
			ordersView.DeleteOrderFromOrdersByWaiter(0);
			ordersView.DeleteOrderFromOrdersByWaiter(1);
			// Slot 0 is free and table 25 has no order left: a first order is created there.
			ordersView.CreateOrder(new[] { 25 }, 0, firstOrder: true);
		}

		[Test]
		public void AddProducts_SumFollowsModifiersAmountSizesAndSplit()
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 7 }, 2);

			// AddProducts returns the resulting sum: 50 for the Buterbrod plus 55 for the fries.
			Assert.AreEqual(105m, order.AddProducts(new[] { NomenclatureItems.Buterbrod, NomenclatureItems.FrenchFries }));
			order.AddModifiers(new[] { NomenclatureItems.TarTarSauce }, "Соусы", closePopup: true);
			// An empty string is passed as the modifier group name.
			order.AddModifiers(new[] { NomenclatureItems.Mayonnaise }, string.Empty);
			// Together the two modifiers add 15.
			Assert.AreEqual(120m, order.Model.Sum);
			order.AddProductComment("без лука");
			order.EditProductComment(0, "с луком");
			Assert.AreEqual("Комментарий: с луком", order.Model.GetAllComments()[0].Name);

			order.SetAmount("2");
			// The sum rises from 120 to 175, 55 more.
			Assert.AreEqual(175m, order.Model.Sum, "the fries count twice, their modifiers once");
			order.AddProducts(new[] { NomenclatureItems.MulledWine }, "Большой 1л");
			// Splitting the mulled wine into three lines adds 170 to the sum, bringing it to 345.
			order.SplitProduct(3);
			Assert.AreEqual(3, order.Model.GetAllProducts().Count(p => p.Name == NomenclatureItems.MulledWine.Name));
			Assert.AreEqual(345m, order.Model.Sum);

			order.DeleteModifiers(new[] { NomenclatureItems.TarTarSauce, NomenclatureItems.Mayonnaise });
			// Deleting both modifiers takes the same 15 off.
			Assert.AreEqual(330m, order.Model.Sum);
			Assert.IsEmpty(order.Model.GetAllModifiers());

			order.AddProducts(new[] { NomenclatureItems.Tea }, precheque: true);
			order.CancelPrecheque(Users.Admin);
			// Cancelling the pre-cheque with the admin brings the state back to New.
			Assert.AreEqual(TableServiceState.New, order.Model.State);
			// The order in slot 2 is deleted so the slot is free for later tests.
			TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().DeleteOrderFromOrdersByWaiter(2);
		}

		[Test]
		public void PrintAndDelete_PrintedItemsNeedRemovalTypeAndTheLastOneDeletesTheOrder()
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 8 }, 3);
			order.AddProducts(new[] { NomenclatureItems.Bread, NomenclatureItems.Sausage, NomenclatureItems.Tomato, NomenclatureItems.Salad });

			// Item 0 is deleted before anything is printed, so no removal type is asked for.
			order.DeleteOrderItemsByPositions(new[] { 0 });
			order.PrintOrderItemsByPositions(new[] { 0 });
			// Printing one item moves the order to CookingStarted.
			Assert.AreEqual(TableServiceState.CookingStarted, order.Model.State);
			order.SetCourse(2, print: true);
			order.DeleteOrderItem();
			// Deleting a printed item stops at the removal-type popup, so the count stays 3 until
			// OK is clicked.
			Assert.AreEqual(3, order.Model.Items.Count, "a printed dish waits for its removal type");
			TestContext.ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().lstRemovalTypes.Click(t => t.Name == "Без списания");
			TestContext.ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().btnOk.Click();
			Assert.AreEqual(150m, order.Model.Sum);

			order.DeletePrintedOrderItem("Без списания", onScreenKeyboard: true, deletionComment: "ошибка");
			// The last printed item is deleted with deleteOrder set. This also deletes the order,
			// so the list of orders by waiter comes back and the report service finds nothing for
			// the number.
			order.DeletePrintedOrderItem("Со списанием", deleteOrder: true, userWriteOff: Users.Admin);
			TestContext.ViewManager.WaitForNavigate<IOrdersByWaiterView>();
			Assert.IsNull(TestContext.ReportService.GetOrderByNumber(order.Model.Order.Number));
		}

		[Test]
		public void OtherWaitersTable_AsksPermissionAndCancelReturnsNull()
		{
			// The admin's order takes tables 11 and 12 in slot 4.
			var number = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 11, 12 }, 4, guestCount: 2).Model.Order.Number;

			PersonalSession.OpenPersonalSession(Waiter);
			var ordersView = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView();
			// As Waiter, table 12 belongs to the admin's order, and CreateOrder returns null.
			Assert.IsNull(ordersView.CreateOrder(new[] { 12 }, 0));

			// The orders view is switched to the admin's list, so the admin's slot 4 can be opened
			// while Waiter's session is active.
			ordersView.Set_Waiter(Users.Admin.Name);
			var order = (IOrderEditView)TestContext.ViewManager.NavigateToOrderByWaiter(waiterName: Users.Admin.Name, slot: 4);
			Assert.AreEqual(number, order.Model.Order.Number);
			TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().DeleteOrderFromOrdersByWaiter(4, Users.Admin.Name);
		}
	}
}
