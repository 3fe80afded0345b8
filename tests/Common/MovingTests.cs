/*
 * Tests that move whole orders between tables and waiters, and move dishes between orders. The
 * first test follows one order number through two transfers, then splits its dishes among other
 * orders and checks each order's sum by waiter and slot. The second test merges one admin order
 * into another, checks the merged items, hands the order to another waiter and cleans up the slots
 * it used.
 */
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Models;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Moving;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Common
{
	[TestFixture]
	public class MovingTests : ShiftTestBase
	{
		[Test]
		public void TransferAndMoveDishes_OrderAndItsDishesChangePlaces()
		{
			// The admin's order on table 24 goes in slot 0.
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 24 }, 0);
			var number = order.Model.Order.Number;
			order.AddProducts(new[] { NomenclatureItems.Bread, NomenclatureItems.Sausage, NomenclatureItems.Tomato });
			order.TransferOrder(25);
			order.TransferOrder(3, Sections.Hall);
			TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().GoToOrderByTableNumber(3);
			order = TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
			// The same number after both transfers shows that the order itself followed to table 3
			// in the hall.
			Assert.AreEqual(number, order.Model.Order.Number);

			// Each move takes whatever item is first at that moment, so the two calls move
			// different dishes.
			order.MoveDishesToOtherOrderOfSameWaiter(new[] { order.Model.Order.Items[0] }, 4, 1);
			order.MoveDishesToExistingOrderOfSameWaiter(new[] { order.Model.Order.Items[0] }, slot: 1);
			Assert.AreEqual(50m, order.Model.Sum);
			order.PrintOrderItems();
			// The last first item goes to a new order for Waiter. The test later finds that order
			// in Waiter's slot 0.
			order.MoveDishesToNewOrderOfOtherWaiter(new[] { order.Model.Order.Items[0] }, Waiter, Users.Admin);

			// The navigation result is cast because the test needs the order edit view's model.
			var moved = (IOrderEditView)TestContext.ViewManager.NavigateToOrderByWaiter(waiterName: Waiter.Name, slot: 0);
			Assert.AreEqual(50m, moved.Model.Sum);
			// The admin's slot 1 holds 120 after the moves.
			moved = (IOrderEditView)TestContext.ViewManager.NavigateToOrderByWaiter(waiterName: Users.Admin.Name, slot: 1);
			Assert.AreEqual(120m, moved.Model.Sum);
		}

		[Test]
		public void MergeAndChangeWaiter_OneOrderTakesTheOtherAndChangesHands()
		{
			var ordersView = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView();
			ordersView.CreateOrder(new[] { 26 }, 2).AddProducts(new[] { NomenclatureItems.Salad });
			var other = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 27 }, 3);
			other.AddProducts(new[] { NomenclatureItems.Bread });
			other.AddProducts(new[] { NomenclatureItems.TimeService }, noCheckSum: true, print: true);

			// The move is started and then backed out of both popups, so the item stays in its
			// order before the merge.
			other.MoveOrderItemsToAnotherOrderOfSameWaiter(new[] { other.Model.Order.Items[0] });
			TestContext.ViewManager.WaitForNavigate<IWaiterOrdersPopup>().btnCancel.Click();
			TestContext.ViewManager.WaitForNavigate<IOrderMovePopup>().btnClose.Click();
			other.MergeOrders(Users.Admin.Name, 2, Users.Admin, true, true);
			var merged = TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
			// CollectionAssert checks the order as well: the slot-2 salad comes first, then the
			// other order's bread and time service.
			CollectionAssert.AreEqual(new[] { NomenclatureItems.Salad.Name, NomenclatureItems.Bread.Name, NomenclatureItems.TimeService.Name }, merged.Model.Order.Items.Select(i => i.Name));
			// The time service appears once after the merge.
			Assert.AreEqual(1, merged.Model.GetTimePayServices().Count);

			merged.ChangeOrderWaiter(Waiter);
			// The admin's slot is free: a new order is created in it.
			TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 28 }, 2);
			// After the change of waiter, the merged order sits in Waiter's slot 0 and is deleted
			// there.
			TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().DeleteOrderFromOrdersByWaiter(0, Waiter.Name);
		}
	}
}
