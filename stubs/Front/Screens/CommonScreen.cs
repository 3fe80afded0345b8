// Part of the stand-in Front, not the host's own code: a screen with the common controls, and the
// orders screens built on it.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	internal class CommonScreen : Screen
	{
		public CommonScreen(FrontApp front, Type viewType) : base(front, viewType)
		{
			Button(nameof(ICommonBaseView.btnAdditional), () => front.Navigate(new AdditionalOperationsScreen(front)));
			Button(nameof(ICommonBaseView.btnLock), front.Lock);
			Button(nameof(ICommonBaseView.btnBack), () => front.Navigate(front.Previous), () => front.Previous != null);
		}
	}

	/// <summary>
	/// The orders screens in their three modes (by waiter, all tables, section schema); the mode
	/// shown last is the one the orders button opens. By waiter it shows the slots of one waiter
	/// with a personal shift or open orders: an empty slot starts a new order, a taken one opens its order, or
	/// in the merge mode takes in the order being merged.
	/// </summary>
	internal sealed class OrdersScreen : CommonScreen
	{
		public const int SlotCount = 5;

		private readonly List<ISlotModel> slots = Enumerable.Range(0, SlotCount).Select(_ => Models.Create<ISlotModel>()).ToList();
		private string waiter;
		private bool deleting;
		private bool paying;

		public OrdersScreen(FrontApp front, Type viewType) : base(front, viewType)
		{
			front.OrdersMode = viewType;
			waiter = front.User?.Name;
			Button(nameof(IPrimaryViewBaseView.btnByWaiters), () => front.Navigate(new OrdersScreen(front, typeof(IOrdersByWaiterView))));
			Button(nameof(IOrdersByWaiterView.btnSectionSchema), () => front.Navigate(new OrdersScreen(front, typeof(ISectionSchemaView))));
			Button(nameof(IOrdersByWaiterView.btnBanquetsReserves), () => front.Navigate(new ReservesScreen(front)));
			Button(nameof(IOrdersByWaiterView.btnDelete), () => deleting = true);
			Button(nameof(IOrdersByWaiterView.btnPayOrderOnWaiter), () => paying = true);
			Button(nameof(IOrdersByWaiterView.btnFastCheque), FastCheque, () => OrderAt(front.FreeSlot(waiter)) == null);
			List(nameof(IOrdersByWaiterView.lstSlotGroups), () => front.Data.Users.Select(u => u.Name)
				.Where(n => front.State.PersonalShifts.Contains(n) || front.OpenOrders.Any(o => o.Waiter == n)).Select(n => Models.Create<ISlotGroupModel>(("WaiterName", () => n))),
				group => waiter = group.WaiterName);
			List(nameof(IOrdersByWaiterView.lstSlots), () => slots, slot => ClickSlot(slots.IndexOf(slot)));
			List(nameof(ISectionSchemaView.lstTables), () => front.Data.Sections.SelectMany(s => Enumerable.Range(s.TableMin, s.TableMax - s.TableMin + 1))
				.Select(n => Models.Create<ITableModel>(("Number", () => n))), table =>
				{
					var order = front.OpenOrders.FirstOrDefault(o => o.Tables.Contains(table.Number));
					if (order != null)
						front.OpenOrder(order);
				});
		}

		private OrderData OrderAt(int slot)
		{
			return Front.OpenOrders.FirstOrDefault(o => o.Waiter == waiter && o.Slot == slot);
		}

		private void ClickSlot(int slot)
		{
			var order = OrderAt(slot);
			if (deleting)
			{
				deleting = false;
				if (order != null)
					Front.Show(new MessageScreen(Front, $"Удалить заказ № {order.Number}?", () => Front.State.Orders.Remove(order)));
			}
			else if (paying)
			{
				paying = false;
				if (order != null)
					Front.Show(new PreliminaryPaymentsScreen(Front, order));
			}
			else if (order != null && Front.MergeSource != null && order != Front.MergeSource)
				Merge(order);
			else if (order != null)
				Front.OpenOrder(order);
			else
				Front.Show(new SectionSchemaPopupScreen(Front, tables => NewOrder(slot, tables)));
		}

		/// <summary>
		/// A new order's guest count is asked after a permission when another waiter's order is
		/// at its table.
		/// </summary>
		private void NewOrder(int slot, int[] tables)
		{
			var waiterName = waiter;
			var occupied = Front.OpenOrders.Where(o => o.Tables.Intersect(tables).Any()).ToList();
			void AskGuests() => Front.Show(new CountPopupScreen(Front, occupied.Count > 0, guests => Front.OpenOrder(Front.NewOrder(waiterName, slot, tables, guests))));
			if (occupied.Any(o => o.Waiter != Front.User.Name) && !Front.User.IsAdmin)
				Front.Show(new PermissionScreen(Front, AskGuests));
			else
				AskGuests();
		}

		/// <summary>
		/// In the merge mode a taken slot takes in the order being merged, after a permission
		/// when one of its dishes is printed and the stop of its running time service.
		/// </summary>
		private void Merge(OrderData target)
		{
			var source = Front.MergeSource;
			Front.MergeSource = null;
			void Join()
			{
				FrontApp.MoveItems(source, target, source.Items.Where(i => i.Kind == ItemKind.Product).ToList());
				Front.State.Orders.Remove(source);
				Front.OpenOrder(target);
			}
			Front.ConfirmMove(source.Items, Join);
		}

		/// <summary>
		/// A fast cheque is an order without a table in the first free slot, paid at once.
		/// </summary>
		private void FastCheque()
		{
			var order = Front.NewOrder(waiter, Front.FreeSlot(waiter), Enumerable.Empty<int>(), 1);
			order.FastCheque = true;
			Front.OpenOrder(order);
		}
	}
}
