// Part of the stand-in Front, not the host's own code: moving an order to another table, its dishes
// to another order, merging orders and changing an order's waiter.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	/// <summary>
	/// What to move: the order to a table, the selected dishes to another order of the waiter or
	/// to a new order of another waiter, or the whole order into another one. Moving printed
	/// dishes, or to another waiter, needs a permission, and a running time service is stopped
	/// first; a table with today's banquet asks whether to cancel the banquet or ignore it.
	/// </summary>
	internal sealed class OrderMovePopupScreen : Screen
	{
		private const string CancelBanquet = "Снять банкет (гость не придет)";
		private const string IgnoreBanquet = "Перенести заказ (игнорировать банкет)";

		public OrderMovePopupScreen(FrontApp front, Screen orderScreen, OrderData order, List<ItemData> dishes) : base(front, typeof(IOrderMovePopup))
		{
			void MoveTo(OrderData target)
			{
				FrontApp.MoveItems(order, target, dishes);
				front.CloseTo(orderScreen);
			}
			Button(nameof(IOrderMovePopup.btnMoveToAnotherTable), () => front.Show(new TableNumberPopupScreen(front, table =>
			{
				void Move() => front.StopTimePay(order.Items, () => order.Tables = new List<int> { table });
				var reserve = front.State.Reserves.FirstOrDefault(r => !r.Closed && r.Table == table && r.Date == DateTime.Today);
				if (reserve == null)
					Move();
				else
					front.Show(new ChooserScreen(front, new[] { CancelBanquet, IgnoreBanquet }, choice =>
					{
						if (choice == IgnoreBanquet)
							Move();
						else
							front.Show(new MessageScreen(front, $"На столе {table} банкет. Укажите причину его снятия.", () => front.Show(new ChooserScreen(front, new[] { "Гость не пришел", "Банкет перенесен" }, _ =>
							{
								reserve.Closed = true;
								Move();
							}))));
					}));
			})));
			Button(nameof(IOrderMovePopup.btnMoveDishesToOtherOrderOfSameWaiter), () => front.Show(new WaiterOrdersPopupScreen(front, order.Waiter, (slot, target) =>
			{
				if (target == order)
					front.Show(new MessageScreen(front, "Блюда уже находятся в этом заказе."));
				else if (target != null)
					front.ConfirmMove(dishes, () => MoveTo(target));
				else
					front.Show(new TableNumberPopupScreen(front, table => front.ConfirmMove(dishes, () => MoveTo(front.NewOrder(order.Waiter, slot, new[] { table }, 1)))));
			})), () => dishes.Count > 0);
			Button(nameof(IOrderMovePopup.btnMoveDishesToNewOrderOfOtherWaiter), () => front.Show(new WaiterSearchPopupScreen(front, order.Waiter, waiter =>
				front.Show(new PermissionScreen(front, () =>
				{
					FrontApp.MoveItems(order, front.NewOrder(waiter, front.FreeSlot(waiter), order.Tables, 1), dishes);
					front.Navigate(new OrdersScreen(front, typeof(IOrdersByWaiterView)));
				})))), () => dishes.Count > 0);
			Button(nameof(IOrderMovePopup.btnMergeOrders), () =>
			{
				front.MergeSource = order;
				front.Navigate(new OrdersScreen(front, typeof(IOrdersByAllTablesView)));
			});
			Button(nameof(IOrderMovePopup.btnClose), Close);
		}
	}

	/// <summary>
	/// A table by its number, or picked on the section schema.
	/// </summary>
	internal sealed class TableNumberPopupScreen : Screen
	{
		public TableNumberPopupScreen(FrontApp front, Action<int> chosen) : base(front, typeof(ITableNumberPopup))
		{
			var number = Numpad(nameof(ITableNumberPopup.numNumber));
			Button(nameof(ITableNumberPopup.btnOk), () =>
			{
				Close();
				chosen((int)number.Number);
			}, () => number.Number > 0);
			Button(nameof(ITableNumberPopup.btnSectionSchema), () => front.Show(new SectionSchemaPopupScreen(front, tables =>
			{
				Close();
				chosen(tables[0]);
			})));
		}
	}

	/// <summary>
	/// A waiter's slots, each handed on with the order it holds, if any.
	/// </summary>
	internal sealed class WaiterOrdersPopupScreen : Screen
	{
		public WaiterOrdersPopupScreen(FrontApp front, string waiter, Action<int, OrderData> chosen) : base(front, typeof(IWaiterOrdersPopup))
		{
			var slots = Enumerable.Range(0, OrdersScreen.SlotCount).Select(_ => Models.Create<ISlotModel>()).ToList();
			List(nameof(IWaiterOrdersPopup.lstSlots), () => slots, slot =>
			{
				var index = slots.IndexOf(slot);
				chosen(index, front.OpenOrders.FirstOrDefault(o => o.Waiter == waiter && o.Slot == index));
			});
			Button(nameof(IWaiterOrdersPopup.btnCancel), Close);
		}
	}

	/// <summary>
	/// The users other than one, by name.
	/// </summary>
	internal sealed class WaiterSearchPopupScreen : Screen
	{
		public WaiterSearchPopupScreen(FrontApp front, string except, Action<string> chosen) : base(front, typeof(IStringSearchWaiterPopup))
		{
			var items = front.Data.Users.Where(u => u.Name != except).Select(u => Models.Create<IStringSearchItemModel>(("DisplayName", () => u.Name))).ToList();
			Model = Models.Create<IStringSearchModel>(("Items", () => items));
			List(nameof(IStringSearchWaiterPopup.lstItems), () => items, item =>
			{
				Close();
				chosen(item.DisplayName);
			});
		}
	}
}
