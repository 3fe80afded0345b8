// Part of the stand-in Front, not the host's own code: the closed orders of the current shift with
// storno and the change of payment type, cash put in and taken out, and the waiters' debts.
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	/// <summary>
	/// The orders closed in the current shift; one opens, or in the storno mode is returned.
	/// </summary>
	internal sealed class ClosedOrdersScreen : CommonScreen
	{
		private bool storno;

		public ClosedOrdersScreen(FrontApp front) : base(front, typeof(ICurrentClosedOrdersView))
		{
			Button(nameof(ICurrentClosedOrdersView.btnPartialStorno), () => storno = true);
			List(nameof(ICurrentClosedOrdersView.lstClosedOrders), () => front.State.Orders.Where(o => o.Closed && !o.ShiftClosed && !o.Storno)
				.Select(o => Models.Create<IClosedOrderItemModel>(("Number", () => o.Number))), item =>
				{
					var order = front.State.Orders.Last(o => o.Closed && o.Number == item.Number);
					if (storno)
						AskStorno(front, order);
					else
						front.Navigate(new ClosedOrderScreen(front, order));
				});
		}

		/// <summary>
		/// A storno returns the payment after a permission; the order then brings no cash.
		/// </summary>
		public static void AskStorno(FrontApp front, OrderData order)
		{
			front.Show(new MessageScreen(front, $"Заказ № {order.Number} будет сторнирован. Хотите вернуть оплату?", () => front.Show(new PermissionScreen(front, () =>
			{
				order.Storno = true;
				front.Log($"Order {order.Number} returned by storno");
				front.Navigate(new ClosedOrdersScreen(front));
			}))));
		}
	}

	internal sealed class ClosedOrderScreen : Screen
	{
		public ClosedOrderScreen(FrontApp front, OrderData order) : base(front, typeof(IClosedOrderView))
		{
			Button(nameof(IClosedOrderView.btnBack), () => front.Navigate(new ClosedOrdersScreen(front)));
			Button(nameof(IClosedOrderView.btnPartialStorno), () => ClosedOrdersScreen.AskStorno(front, order));
			Button(nameof(IClosedOrderView.btnChangePaymentType), () => front.Show(new ChooserScreen(front, front.Data.PaymentTypes.Select(t => t.Name),
				type => front.Show(new PermissionScreen(front, () =>
				{
					foreach (var payment in order.Payments.Concat(order.Prepays))
						payment.Name = type;
				})))));
		}
	}

	/// <summary>
	/// Puts cash into the first open register or takes it out, once a user with the right allows
	/// it; for a waiter's debt, puts in the cash the waiter hands in.
	/// </summary>
	internal sealed class PayInOutScreen : Screen
	{
		private readonly Numpad sum;
		private readonly TextBox comment;

		public PayInOutScreen(FrontApp front, CashOperationTypeData type) : this(front)
		{
			Button(nameof(IPayInOutPopup.btnDo), () => front.Show(new PermissionScreen(front, () =>
			{
				Close();
				front.AddCash(type.Name, type.PayIn ? Sum : -Sum, Comment);
				front.Navigate(new AdditionalOperationsScreen(front));
			})));
		}

		public PayInOutScreen(FrontApp front, string waiter, decimal debt) : this(front)
		{
			Button(nameof(IPayInOutPopup.btnExactSum), () => sum.Value = debt.ToString(System.Globalization.CultureInfo.InvariantCulture));
			Button(nameof(IPayInOutPopup.btnDo), () => front.Show(new PermissionScreen(front, () =>
			{
				Close();
				front.State.WaiterDebts[waiter] = debt - Sum;
				front.AddCash("Долг", Sum, Comment);
			})));
		}

		private PayInOutScreen(FrontApp front) : base(front, typeof(IPayInOutPopup))
		{
			sum = Numpad(nameof(IPayInOutPopup.numSum));
			Check(nameof(IPayInOutPopup.chkKeyboard));
			comment = Text(nameof(IPayInOutPopup.txtComment));
		}

		private decimal Sum => sum.Number;
		private string Comment => comment.Text;
	}

	/// <summary>
	/// The waiters who owe the register; a row, or a waiter's card, takes the debt in.
	/// </summary>
	internal sealed class WaiterDebtsScreen : CommonScreen
	{
		public WaiterDebtsScreen(FrontApp front) : base(front, typeof(IWaiterDebtListView))
		{
			List(nameof(IWaiterDebtListView.lstDebts), () => front.State.WaiterDebts.Where(d => d.Value > 0).Select(d => Models.Create<IWaiterDebtModel>(
				("Waiter", () => Models.Create<IWaiterModel>(("Name", () => d.Key))))), debt => TakeIn(debt.Waiter.Name));
		}

		public override void OnCard(string card)
		{
			var user = Front.Data.Users.FirstOrDefault(u => u.Card == card);
			if (user != null)
				TakeIn(user.Name);
		}

		private void TakeIn(string waiter)
		{
			var debt = Front.State.WaiterDebts.GetValueOrDefault(waiter);
			if (debt > 0)
				Front.Show(new PayInOutScreen(Front, waiter, debt));
			else
				Front.Show(new MessageScreen(Front, $"У сотрудника {waiter} нет задолженности."));
		}
	}
}
