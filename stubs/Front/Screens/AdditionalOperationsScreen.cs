// Part of the stand-in Front, not the host's own code: the additional operations view, Front's main
// menu once a user has logged in.
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	internal sealed class AdditionalOperationsScreen : Screen
	{
		public AdditionalOperationsScreen(FrontApp front) : base(front, typeof(IAdditionalOperationsView))
		{
			Model = Models.Create<IAdditionalOperationsModel>(
				("ClosedSessionsCount", () => ClosedRegisters.Length),
				("OpenSessionsCount", () => front.State.OpenRegisters.Count));
			Button(nameof(IAdditionalOperationsView.btnOpenCafeSession), OpenCafeSession, () => ClosedRegisters.Length > 0);
			Button(nameof(IAdditionalOperationsView.btnCloseCafeSession), CloseCafeSession, () => front.State.OpenRegisters.Count > 0);
			Button(nameof(IAdditionalOperationsView.btnOrder), front.ShowFastFoodOrder, () => front.FastFood && front.State.OpenRegisters.Count > 0);
			Button(nameof(IAdditionalOperationsView.btnOrders), () => front.Navigate(new OrdersScreen(front, front.OrdersMode)));
			Button(nameof(IAdditionalOperationsView.btnBanquetsReserves), () => front.Navigate(new ReservesScreen(front)));
			Button(nameof(IAdditionalOperationsView.btnLock), front.Lock);
			Button(nameof(IAdditionalOperationsView.btnDelivery), () => front.Navigate(new DeliveriesScreen(front)));
			Button(nameof(IAdditionalOperationsView.btnPastOrders), () => front.Show(PastOrdersPopupScreen.Search(front)));
			Button(nameof(IAdditionalOperationsView.btnProductStocks), () => front.Navigate(new ProductStocksScreen(front)));
			Button(nameof(IAdditionalOperationsView.btnCustomers), () => front.Show(new CustomerSearchPopupScreen(front, null)));
			Button(nameof(IAdditionalOperationsView.btnClosedOrders), () => front.Navigate(new ClosedOrdersScreen(front)));
			Button(nameof(IAdditionalOperationsView.btnWaiterDebts), () => front.Navigate(new WaiterDebtsScreen(front)));
			Button(nameof(IAdditionalOperationsView.btnPayInMoney), () => front.Show(new ChooserScreen(front, front.Data.CashOperationTypes.Select(t => t.Name),
				type => front.Show(new PayInOutScreen(front, front.Data.CashOperationTypes.First(t => t.Name == type))), true)),
				() => front.State.OpenRegisters.Count > 0);
		}

		private string[] ClosedRegisters => Front.Data.CashRegisters.Except(Front.State.OpenRegisters).ToArray();

		/// <summary>
		/// With several closed registers a chooser asks which one to open.
		/// </summary>
		private void OpenCafeSession()
		{
			var closed = ClosedRegisters;
			if (closed.Length == 1)
				Front.Navigate(new OpenCafeSessionScreen(Front, closed[0]));
			else
				Front.Show(new ChooserScreen(Front, closed, register => Front.Navigate(new OpenCafeSessionScreen(Front, register))));
		}

		/// <summary>
		/// With several open registers a chooser on top of the wizard, once it is seen, asks which one
		/// to close.
		/// </summary>
		private void CloseCafeSession()
		{
			var open = Front.State.OpenRegisters.ToArray();
			var wizard = new CloseCafeSessionScreen(Front, open[0]);
			Front.Navigate(wizard);
			if (open.Length > 1)
				Front.ShowNext(new ChooserScreen(Front, open, register => wizard.Register = register));
		}
	}
}
