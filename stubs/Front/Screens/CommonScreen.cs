// Part of the stand-in Front, not the host's own code: a screen with the common controls, and the
// orders, reserves and deliveries list screens built on it.
using System;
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
		}
	}

	/// <summary>
	/// The orders screens in their three modes (by waiter, all tables, section schema); the mode
	/// shown last is the one the orders button opens.
	/// </summary>
	internal sealed class OrdersScreen : CommonScreen
	{
		public OrdersScreen(FrontApp front, Type viewType) : base(front, viewType)
		{
			front.OrdersMode = viewType;
			Button(nameof(IPrimaryViewBaseView.btnByWaiters), () => front.Navigate(new OrdersScreen(front, typeof(IOrdersByWaiterView))));
			Button(nameof(IOrdersByWaiterView.btnSectionSchema), () => front.Navigate(new OrdersScreen(front, typeof(ISectionSchemaView))));
			Button(nameof(IOrdersByWaiterView.btnBanquetsReserves), () => front.Navigate(new ReservesScreen(front)));
			List(nameof(ISectionSchemaView.lstTables), () => front.Data.Sections.SelectMany(s => Enumerable.Range(s.TableMin, s.TableMax - s.TableMin + 1))
				.Select(n => Models.Create<ITableModel>(("Number", () => n))));
		}
	}

	internal sealed class ReservesScreen : CommonScreen
	{
		public ReservesScreen(FrontApp front) : base(front, typeof(IReservesListView))
		{
			Button(nameof(IReservesListView.btnSectionSchema), () => front.Navigate(new OrdersScreen(front, typeof(ISectionSchemaView))));
			List<IReserveModel>(nameof(IReservesListView.lstReserves), null);
		}
	}

	internal sealed class DeliveriesScreen : CommonScreen
	{
		public DeliveriesScreen(FrontApp front) : base(front, typeof(IDeliveriesListView))
		{
			List<IDeliveryListItemModel>(nameof(IDeliveriesListView.lstDeliveries), null);
		}
	}
}
