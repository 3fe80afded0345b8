// Part of the stand-in Front, not the host's own code: finding an order of a past shift and the
// return cheque of its products.
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	/// <summary>
	/// Finds the orders of past shifts, those closed before their register's shift closed, by
	/// number.
	/// </summary>
	internal sealed class PastOrdersPopupScreen : Screen
	{
		public PastOrdersPopupScreen(FrontApp front, int number) : base(front, typeof(IPastOrdersPopup))
		{
			var orders = front.State.Orders.Where(o => o.Closed && o.ShiftClosed && o.Number == number).ToList();
			var items = orders.Select(o => Models.Create<IPastOrderModel>(("Number", () => o.Number))).ToList();
			Model = Models.Create<IPastOrdersModel>(("Orders", () => items));
			List(nameof(IPastOrdersPopup.lstOrders), () => items, item => front.Navigate(new ReturnProductsScreen(front, orders[items.IndexOf(item)])));
			Button(nameof(IPastOrdersPopup.btnReturnOrder), () => front.Navigate(new ReturnProductsScreen(front, orders[0])), () => orders.Count > 0);
		}

		public static Screen Search(FrontApp front)
		{
			return InputScreen.Number(front, typeof(ISearchPastOrdersPopup), nameof(ISearchPastOrdersPopup.numNumber), number => front.Show(new PastOrdersPopupScreen(front, (int)number)));
		}
	}

	/// <summary>
	/// The return cheque: the order's dishes and what the menu adds, each with its amount and
	/// price; the return takes their total out of the first open register once allowed.
	/// </summary>
	internal sealed class ReturnProductsScreen : CommonScreen
	{
		private readonly List<ItemData> items;
		private ItemData selected;

		public ReturnProductsScreen(FrontApp front, OrderData order) : base(front, typeof(IReturnProductsView))
		{
			items = order.Items.Where(i => i.Kind == ItemKind.Product || i.Kind == ItemKind.Modifier)
				.Select(i => new ItemData { Kind = i.Kind, Name = i.Name, Price = i.Price, Amount = i.Amount }).ToList();
			var models = new Dictionary<ItemData, IReturnProductItemModel>();
			List(nameof(IReturnProductsView.lstProducts), () => items.Where(i => i.Kind == ItemKind.Product)
				.Select(i => models.TryGetValue(i, out var model) ? model : models[i] = Models.Create<IReturnProductItemModel>(("Name", () => i.Name))),
				item => selected = models.First(m => m.Value == item).Key);
			List<object>(nameof(IReturnProductsView.ctlMenu), null).OnNamedClick = (group, name) =>
			{
				var menuItem = front.Data.MenuItem(name);
				if (menuItem != null)
					items.Add(selected = new ItemData { Kind = ItemKind.Product, Name = name, Price = menuItem.Price });
			};
			Button(nameof(IReturnProductsView.btnModifier), null, () => selected != null && items.ElementAtOrDefault(items.IndexOf(selected) + 1)?.Kind == ItemKind.Modifier);
			Button(nameof(IReturnProductsView.btnDelete), () =>
			{
				// A product's modifiers go with it.
				foreach (var row in OrderData.Block(items, selected))
					items.Remove(row);
				selected = null;
			}, () => selected != null);
			Button(nameof(IReturnProductsView.btnAmount), () => front.Show(InputScreen.Number(front, typeof(IAmountPopup), nameof(IAmountPopup.numAmount), amount => selected.Amount = amount)), () => selected != null);
			Button(nameof(IReturnProductsView.btnPrice), () => front.Show(InputScreen.Number(front, typeof(IMoneyPopup), nameof(IMoneyPopup.numInput), price => selected.Price = price)), () => selected != null);
			Button(nameof(IReturnProductsView.btnAdditionalOperations), () => front.Show(new ReturnOperationsPopupScreen(front)));
			Button(nameof(IReturnProductsView.btnReturnProducts), () => front.Show(new PermissionScreen(front, () =>
			{
				var total = items.Sum(i => i.Price * i.Amount);
				front.AddCash("Возврат", -total, $"Заказ № {order.Number}");
				front.Log($"Products of order {order.Number} returned, {total:F2}");
				items.Clear();
				selected = null;
			})), () => items.Count > 0 && front.State.OpenRegisters.Count > 0);
		}
	}

	/// <summary>
	/// The section, order type and taxation system of the return cheque, each from a chooser.
	/// </summary>
	internal sealed class ReturnOperationsPopupScreen : Screen
	{
		public ReturnOperationsPopupScreen(FrontApp front) : base(front, typeof(IReturnProductsAdditionalOperationsPopup))
		{
			void Choose(string button, IEnumerable<string> names) => Button(button, () => front.Show(new ChooserScreen(front, names, name =>
			{
				Close();
				front.Log($"Return cheque: {name}");
			})));
			Choose(nameof(IReturnProductsAdditionalOperationsPopup.btnChooseRestaurantSection), front.Data.Sections.Select(s => s.Name));
			Choose(nameof(IReturnProductsAdditionalOperationsPopup.btnChooseOrderType), front.Data.OrderTypes);
			Choose(nameof(IReturnProductsAdditionalOperationsPopup.btnChooseTaxationSystem), front.Data.TaxationSystems);
		}
	}
}
