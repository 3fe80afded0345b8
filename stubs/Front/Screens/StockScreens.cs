// Part of the stand-in Front, not the host's own code: storage control, the stocks of the products
// that are cooked and written off.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	internal sealed class ProductStocksScreen : CommonScreen
	{
		public ProductStocksScreen(FrontApp front) : base(front, typeof(IProductStocksView))
		{
			List(nameof(IProductStocksView.lstItems), () => front.State.Stocks.Keys.Select(n => Models.Create<IProductStockItemModel>(("Name", () => n))),
				item => front.Show(new ProductStockActionPopupScreen(front, item.Name)));
			Button(nameof(IProductStocksView.btnWriteoffAll), () => front.Show(new MessageScreen(front, "Списать остатки всех товаров?", () =>
			{
				foreach (var product in front.State.Stocks.Keys.ToList())
					front.State.Stocks[product] = 0m;
			})));
			Button(nameof(IProductStocksView.btnSelectProductAndShowAssemblyChart), () =>
			{
				var products = front.State.Stocks.Keys.Select(n => Models.Create<IProductSearchItemModel>(("DisplayName", () => n))).ToList();
				var search = new Screen(front, typeof(IAdvancedProductSearchPopup)) { Model = Models.Create<IAdvancedProductSearchModel>(("Items", () => products)) };
				search.List(nameof(IAdvancedProductSearchPopup.lstItems), () => products, _ =>
				{
					search.Close();
					front.Show(new Screen(front, typeof(IProductAssemblyChartPopup)));
				});
				front.Show(search);
			});
		}
	}

	/// <summary>
	/// A product's stock, shown as Front shows it with a minus sign for a shortage; cooking adds
	/// to it and writing off takes from it, and their edits correct the last amount given.
	/// </summary>
	internal sealed class ProductStockActionPopupScreen : Screen
	{
		public ProductStockActionPopupScreen(FrontApp front, string product) : base(front, typeof(IProductStockActionPopup))
		{
			string operation = null;
			Text(nameof(IProductStockActionPopup.txtBatchesFormula)).GetText = () => front.State.Stocks[product].ToString("0.###", CultureInfo.CurrentCulture).Replace('-', '\u2212');
			foreach (var name in new[] { "Cook", "EditCook", "Writeoff", "EditWriteoff" })
				Button("btn" + name, () => operation = name);
			var amount = Numpad(nameof(IProductStockActionPopup.numAmount), () => operation != null);
			Button(nameof(IProductStockActionPopup.btnOk), () =>
			{
				var key = operation.Replace("Edit", string.Empty) + product;
				var lastAmounts = front.State.LastStockAmounts;
				var change = amount.Number - (operation.StartsWith("Edit") ? lastAmounts.GetValueOrDefault(key) : 0m);
				lastAmounts[key] = amount.Number;
				front.State.Stocks[product] += operation.EndsWith("Cook") ? change : -change;
				Close();
			}, () => operation != null);
			Button(nameof(IProductStockActionPopup.btnClose), Close);
			Button(nameof(IProductStockActionPopup.btnPrintPriceTicket), () => front.Log($"Price ticket of '{product}' printed"));
			Button(nameof(IProductStockActionPopup.btnAssemblyChart), () => front.Show(new Screen(front, typeof(IProductAssemblyChartPopup))));
		}
	}
}
