// Part of the stand-in Front, not the host's own code: the payment screen of an order and the change
// popup. Paying closes the order into the register's shift.
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	/// <summary>
	/// Payments are added by type from the group buttons' choosers; the sum field and the exact
	/// sum button set the last one, adding cash when there is none. Pay checks Front's rules on
	/// zero payments and change before it closes the order.
	/// </summary>
	internal sealed class PaymentScreen : Screen
	{
		private const string CashType = "Наличные";

		private readonly OrderData order;

		public PaymentScreen(FrontApp front, OrderData order) : base(front, typeof(IPaymentView))
		{
			this.order = order;
			foreach (var group in new[] { "Cash", "BankCard", "WriteOff", "NonCash" })
				Button("btnType" + group, () => front.Show(new ChooserScreen(front, front.Data.PaymentTypes.Where(t => t.Button == group).Select(t => t.Name),
					name => order.Payments.Add(new PaymentData { Name = name }))));
			List(nameof(IPaymentView.lstPayments), () => order.Payments.Select(p => Models.Create<IPaymentItemModel>(("Name", () => p.Name))), item =>
				front.Show(new MessageScreen(front, $"Удалить оплату «{item.Name}»?").Answer(nameof(IMessagePopup.btnYes),
					() => order.Payments.Remove(order.Payments.Last(p => p.Name == item.Name)))));
			Numpad(nameof(IPaymentView.numSum)).OnChanged = sum => LastPayment.Sum = sum;
			Button(nameof(IPaymentView.btnExactSum), () => LastPayment.Sum = order.Sum - order.Payments.Sum(p => p.Sum) + LastPayment.Sum);
			Button(nameof(IPaymentView.btnPay), Pay, () => order.Payments.Count == 0 || order.Payments.Any(p => p.Sum == 0) || order.Payments.Sum(p => p.Sum) >= order.Sum);
			Button(nameof(IPaymentView.btnOrder), () =>
			{
				void Back()
				{
					order.Payments.Clear();
					order.InPayment = false;
					front.OpenOrder(order);
				}
				front.Show(new MessageScreen(front, "Будут удалены все непроведенные оплаты.").Answer(nameof(IMessagePopup.btnLeft), Back).Answer(nameof(IMessagePopup.btnYes), Back));
			});
		}

		private PaymentData LastPayment
		{
			get
			{
				if (order.Payments.Count == 0)
					order.Payments.Add(new PaymentData { Name = CashType });
				return order.Payments.Last();
			}
		}

		private void Pay()
		{
			if (order.Payments.Count == 0)
				order.Payments.Add(new PaymentData { Name = CashType, Sum = order.Sum });
			var zero = order.Payments.FirstOrDefault(p => p.Sum == 0);
			if (zero != null)
			{
				void Delete() => order.Payments.Remove(zero);
				Front.Show(new MessageScreen(Front, $"Оплата «{zero.Name}» имеет нулевую сумму. Оплатить заказ?", () => { Delete(); Pay(); })
					.Answer(nameof(IMessagePopup.btnLeft), () => { Delete(); Pay(); })
					.Answer(nameof(IMessagePopup.btnMiddle), Delete)
					.Answer(nameof(IMessagePopup.btnCancel), null)
					.Answer(nameof(IMessagePopup.btnRetry), null));
				return;
			}
			var change = order.Payments.Sum(p => p.Sum) - order.Sum;
			var changeTypes = order.Payments.Select(p => p.Name).Distinct().Count(n => Front.Data.PaymentTypes.Any(t => t.Name == n && t.AllowsChange));
			if (change > 0 && changeTypes == 0)
				Front.Show(new MessageScreen(Front, "В заказе присутствует ненулевая сумма сдачи, но нет ни одного типа оплаты, разрешающего расчет сдачи. Установите точную сумму заказа или удалите один из типов оплаты."));
			else if (change > 0 && changeTypes > 1)
				Front.Show(new MessageScreen(Front, "В заказе более одного типа оплаты, разрешающего расчет сдачи. Невозможно определить сумму оплаты. Установите точную сумму заказа или удалите один из типов оплаты."));
			else
			{
				Front.CloseOrder(order, change);
				if (change > 0)
					Front.Show(new ChangeScreen(Front, change));
				else
					Front.ShowPrimaryScreen();
			}
		}
	}

	internal sealed class ChangeScreen : Screen
	{
		public ChangeScreen(FrontApp front, decimal change) : base(front, typeof(IChangeViewPopup))
		{
			Model = Models.Create<IChangeModel>(("CurrentCurrencySum", () => $"{change:F2}\u00A0р."));
			Button(nameof(IChangeViewPopup.btnOk), front.ShowPrimaryScreen);
		}
	}
}
