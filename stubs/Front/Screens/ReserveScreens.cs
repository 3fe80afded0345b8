// Part of the stand-in Front, not the host's own code: the reserves of a day, a reserve's guest and
// table, and turning a reserve into a banquet order.
using System;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	/// <summary>
	/// The open reserves of the day shown, today unless another day is chosen.
	/// </summary>
	internal sealed class ReservesScreen : CommonScreen
	{
		private DateTime day = DateTime.Today;

		public ReservesScreen(FrontApp front) : base(front, typeof(IReservesListView))
		{
			Button(nameof(IReservesListView.btnSectionSchema), () => front.Navigate(new OrdersScreen(front, typeof(ISectionSchemaView))));
			List(nameof(IReservesListView.lstReserves), () => front.State.Reserves.Where(r => !r.Closed && r.Date == day).Select(r => Models.Create<IReserveModel>(("Number", () => r.Number))),
				item => front.Navigate(new ReserveEditScreen(front, front.State.Reserves.First(r => r.Number == item.Number))));
			Button(nameof(IReservesListView.btnNewReserve), () => front.Show(new CustomerSearchPopupScreen(front, null, () =>
			{
				var reserve = new ReserveData { Number = ++front.State.LastReserveNumber, Date = day };
				front.State.Reserves.Add(reserve);
				front.Navigate(new ReserveEditScreen(front, reserve));
			})));
			Button(nameof(IReservesListView.btnNextDay), () => day = day.AddDays(1));
			Button(nameof(IReservesListView.btnChangeDay), () =>
			{
				var date = day;
				var popup = new Screen(front, typeof(IDatePopup));
				popup.Add(nameof(IDatePopup.calDate), new Calendar(popup, nameof(IDatePopup.calDate))).OnChanged = value => date = value.Date;
				popup.Button(nameof(IDatePopup.btnOk), () =>
				{
					popup.Close();
					day = date;
				});
				front.Show(popup);
			});
		}
	}

	/// <summary>
	/// A reserve's guest, comments and table, kept as they are typed; the order button turns it
	/// into an order on its table.
	/// </summary>
	internal sealed class ReserveEditScreen : Screen
	{
		public ReserveEditScreen(FrontApp front, ReserveData reserve) : base(front, typeof(IReserveEditView))
		{
			Check(nameof(IReserveEditView.chkKeyboard));
			Text(nameof(IReserveEditView.txtCustomerName), () => reserve.CustomerName, v => reserve.CustomerName = v);
			Text(nameof(IReserveEditView.txtCustomerSurname), () => reserve.CustomerSurname, v => reserve.CustomerSurname = v);
			Text(nameof(IReserveEditView.txtCustomerPhone), () => reserve.CustomerPhone, v => reserve.CustomerPhone = v);
			Text(nameof(IReserveEditView.txtComments), () => reserve.Comments, v => reserve.Comments = v);
			Text(nameof(IReserveEditView.txtActivityType), () => reserve.ActivityType, v => reserve.ActivityType = v);
			Button(nameof(IReserveEditView.btnCustomerAdditionalInfo), () => front.Show(CustomerScreens.AdditionalInfoPopup(front, () => reserve.CustomerEmail, v => reserve.CustomerEmail = v)));
			Button(nameof(IReserveEditView.btnSelectTable), () => front.Show(new SectionSchemaPopupScreen(front, tables => reserve.Table = tables[0], typeof(IReservesSectionSchemaPopup))));
			Button(nameof(IReserveEditView.btnOrder), () => front.Show(new ChooserScreen(front, new[] { "Гости пришли", "Перевести в банкет" }, _ =>
				front.Show(new MessageScreen(front, "Резерв был изменен. Сохранить изменения?", () =>
				{
					reserve.Closed = true;
					front.OpenOrder(front.NewOrder(front.User.Name, front.FreeSlot(front.User.Name), new[] { reserve.Table.Value }, 1));
				})))), () => reserve.Table != null);
			Button(nameof(IReserveEditView.btnBack), () => front.Navigate(new ReservesScreen(front)));
		}
	}
}
