// Part of the stand-in Front, not the host's own code: the orders Front keeps, opening them on their
// screens, their rows as list items, and closing a paid order into its register's shift.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	public sealed partial class FrontApp
	{
		private const int FastFoodSlot = -1;

		private readonly ConditionalWeakTable<ItemData, IOrderItemModel> rows = new ConditionalWeakTable<ItemData, IOrderItemModel>();

		internal IEnumerable<OrderData> OpenOrders => State.Orders.Where(o => !o.Closed);

		/// <summary>
		/// The order whose merge was asked; the next taken slot clicked takes it in.
		/// </summary>
		internal OrderData MergeSource { get; set; }

		internal int FreeSlot(string waiter) => Enumerable.Range(0, OrdersScreen.SlotCount).FirstOrDefault(i => !OpenOrders.Any(o => o.Waiter == waiter && o.Slot == i));

		/// <summary>
		/// Moves dishes, with their modifiers and comments, from one order to the end of another.
		/// </summary>
		internal static void MoveItems(OrderData from, OrderData to, IEnumerable<ItemData> dishes)
		{
			foreach (var row in dishes.Where(from.Items.Contains).SelectMany(from.Block).ToList())
			{
				from.Items.Remove(row);
				to.Items.Add(row);
			}
		}

		internal OrderData NewOrder(string waiter, int slot, IEnumerable<int> tables, int guests)
		{
			var order = new OrderData { Number = ++State.LastOrderNumber, Waiter = waiter, Slot = slot, Tables = tables.ToList() };
			SetGuests(order, guests);
			State.Orders.Add(order);
			Log($"Order {order.Number} created");
			return order;
		}

		/// <summary>
		/// An order of several guests has a row for each, ahead of its dishes.
		/// </summary>
		internal static void SetGuests(OrderData order, int guests)
		{
			order.Guests = guests;
			order.Items.RemoveAll(i => i.Kind == ItemKind.Guest);
			if (guests > 1)
				order.Items.InsertRange(0, Enumerable.Range(1, guests).Select(n => new ItemData { Kind = ItemKind.Guest, Name = "Гость " + n, Price = 0m }));
		}

		/// <summary>
		/// An order in payment opens on the payment screen, any other on its order screen: the
		/// counter's for a fast-food order.
		/// </summary>
		internal void OpenOrder(OrderData order)
		{
			var view = order.Slot == FastFoodSlot ? typeof(IOrderEditFFView) : typeof(IOrderEditView);
			Navigate(order.InPayment ? new PaymentScreen(this, order) : (Screen)new OrderEditScreen(this, order, view));
		}

		/// <summary>
		/// The screen a closed or left order returns to: the orders screen in its last mode, in
		/// fast food the counter's order, for a delivery the deliveries.
		/// </summary>
		internal void ShowPrimaryScreen(OrderData order = null)
		{
			if (order?.Delivery != null)
				Navigate(new DeliveriesScreen(this));
			else if (FastFood)
				ShowFastFoodOrder();
			else
				Navigate(new OrdersScreen(this, OrdersMode));
		}

		/// <summary>
		/// The user's counter order, kept in no slot; a new one once the last is closed.
		/// </summary>
		internal void ShowFastFoodOrder()
		{
			var order = OpenOrders.FirstOrDefault(o => o.Waiter == User.Name && o.Slot == FastFoodSlot) ?? NewOrder(User.Name, FastFoodSlot, Enumerable.Empty<int>(), 1);
			OpenOrder(order);
		}

		/// <summary>
		/// The list item of a row; the same row always gives the same item, so an item read from
		/// one screen finds its row on the next.
		/// </summary>
		internal IOrderItemModel Row(ItemData item)
		{
			return rows.GetValue(item, i =>
			{
				switch (i.Kind)
				{
					case ItemKind.Comment: return Models.Create<IOrderCommentItemModel>(("Name", () => "Комментарий: " + i.Name));
					case ItemKind.Product when i.TimePay: return Models.Create<IOrderTimePayServiceModel>(("Name", () => i.Name));
					case ItemKind.Component: return Models.Create<IOrderComponentModel>(("Name", () => i.Name));
					case ItemKind.Guest: return Models.Create<IOrderGuestModel>(("Name", () => i.Name));
					case ItemKind.Modifier: return Models.Create<IOrderModifierModel>(("Name", () => i.Name), ("Amount", () => i.Amount));
					default: return Models.Create<IOrderProductModel>(("Name", () => i.Name), ("Amount", () => i.Amount));
				}
			});
		}

		internal ItemData ItemOf(OrderData order, IOrderItemModel row)
		{
			return order.Items.FirstOrDefault(i => ReferenceEquals(Row(i), row));
		}

		/// <summary>
		/// Closes a paid order in the first open register's shift; the report service reads it
		/// from there.
		/// </summary>
		internal void CloseOrder(OrderData order)
		{
			order.InPayment = false;
			order.Closed = true;
			if (order.Delivery != null)
				order.Delivery.Closed = true;
			order.Register = State.OpenRegisters.FirstOrDefault();
			State.Orders.Remove(order);
			State.Orders.Add(order);
			Log($"Order {order.Number} closed, {order.Sum:F2} paid");
		}

		/// <summary>
		/// Moving or removing a running time service asks to stop its charging first.
		/// </summary>
		internal void StopTimePay(IEnumerable<ItemData> items, Action then)
		{
			var running = items.Where(i => i.TimePay && !i.TimePayStopped).ToList();
			if (running.Count == 0)
			{
				then();
				return;
			}
			Show(new MessageScreen(this, "Повременная услуга запущена. Остановить тарификацию?", () =>
			{
				running.ForEach(i => i.TimePayStopped = true);
				then();
			}));
		}

		/// <summary>
		/// Moving rows to another order asks a permission when one of them is printed, then the
		/// stop of a running time service.
		/// </summary>
		internal void ConfirmMove(IEnumerable<ItemData> items, Action move)
		{
			void Stop() => StopTimePay(items, move);
			if (items.Any(i => i.Printed))
				Show(new PermissionScreen(this, Stop));
			else
				Stop();
		}

		/// <summary>
		/// Front's message when a discount of the order does not allow a payment type, or null.
		/// </summary>
		internal static string Incompatibility(OrderData order, string paymentType)
		{
			var discount = order.Discounts.FirstOrDefault(d => d.IncompatiblePaymentTypes.Contains(paymentType));
			return discount == null ? null : $"Тип оплаты «{paymentType}» и тип скидки «{discount.Name}» несовместимы.";
		}

		/// <summary>
		/// The register whose fiscal printer takes a row: its menu item's, else the first.
		/// </summary>
		internal string RegisterOf(ItemData item) => Data.MenuItem(item.Name)?.Register ?? Data.CashRegisters[0];

		internal IReadOnlyList<string> RegistersOf(OrderData order) => Data.CashRegisters.Where(r => order.Items.Any(i => RegisterOf(i) == r)).ToList();
	}
}
