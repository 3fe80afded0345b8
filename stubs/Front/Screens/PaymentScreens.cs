// Part of the stand-in Front, not the host's own code: the payment screen of an order and the change
// popup. Paying closes the order into the register's shift.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	/// <summary>
	/// Payments are added by type from the group buttons' choosers; the sum field and the exact
	/// sum button set the last one, adding cash when there is none. Pay checks Front's rules on
	/// zero payments and change before it closes the order. An order split over its dishes'
	/// registers is paid register by register, each on its own screen.
	/// </summary>
	internal sealed class PaymentScreen : Screen
	{
		public const string CashType = "Наличные";

		private readonly OrderData order;
		private readonly string register;

		public PaymentScreen(FrontApp front, OrderData order, string register = null) : base(front, typeof(IPaymentView))
		{
			this.order = order;
			this.register = register;
			foreach (var group in new[] { "Cash", "BankCard", "WriteOff", "NonCash" })
				Button("btnType" + group, () => front.Show(new ChooserScreen(front, front.Data.PaymentTypes.Where(t => t.Button == group).Select(t => t.Name),
					name => Add(front.Data.PaymentType(name)))));
			List(nameof(IPaymentView.lstPayments), () => Rows.Select(p => Models.Create<IPaymentItemModel>(("Name", () => p.Name))), item =>
				front.Show(new MessageScreen(front, $"Удалить оплату «{item.Name}»?").Answer(nameof(IMessagePopup.btnYes),
					() => order.Payments.Remove(Rows.Last(p => p.Name == item.Name)))));
			var sum = Numpad(nameof(IPaymentView.numSum));
			sum.OnChanged = _ => LastPayment.Sum = sum.Number;
			Button(nameof(IPaymentView.btnExactSum), () => LastPayment.Sum = Due - Rows.Sum(p => p.Sum) + LastPayment.Sum);
			Button(nameof(IPaymentView.btnPay), Pay, () => Rows.Count == 0 || Rows.Any(p => p.Sum == 0) || Rows.Sum(p => p.Sum) >= Due);
			Button(nameof(IPaymentView.btnPrepay), () => front.Show(new PrepaysScreen(front, order)));
			Button(nameof(IPaymentView.btnOrder), () =>
				front.Show(new MessageScreen(front, "Будут удалены все непроведенные оплаты.").Answer(nameof(IMessagePopup.btnLeft), Back).Answer(nameof(IMessagePopup.btnYes), Back)));
		}

		/// <summary>
		/// Returns to the order, its payments not made here deleted.
		/// </summary>
		private void Back()
		{
			order.Payments.RemoveAll(p => p.Register == register);
			order.InPayment = false;
			Front.OpenOrder(order);
		}

		/// <summary>
		/// This screen's payments: the order's, or when split those of its register.
		/// </summary>
		private List<PaymentData> Rows => order.Payments.Where(p => p.Register == register).ToList();

		private decimal Due => register == null ? order.Due
			: order.Items.Where(i => Front.RegisterOf(i) == register).Sum(i => i.Price * i.Amount) - order.Prepays.Where(p => p.Register == register).Sum(p => p.Sum);

		/// <summary>
		/// Adds a payment of a type, once an uncombinable type, or the rows beside it, are let go;
		/// then asks what the type needs.
		/// </summary>
		private void Add(PaymentTypeData type)
		{
			var uncombinable = Rows.Where(p => Front.Data.PaymentType(p.Name).Uncombinable).ToList();
			if (type.Uncombinable && Rows.Count > 0)
			{
				Front.Show(new MessageScreen(Front, "Невозможно добавить некомбинируемый тип оплаты. Вы хотите удалить все оплаты?")
					.Answer(nameof(IMessagePopup.btnYes), () => { order.Payments.RemoveAll(p => p.Register == register); Add(type); })
					.Answer(nameof(IMessagePopup.btnNo), null));
				return;
			}
			if (uncombinable.Count > 0)
			{
				Front.Show(new MessageScreen(Front, "Невозможно добавить тип оплаты к некомбинируемому типу. Вы хотите удалить оплату?")
					.Answer(nameof(IMessagePopup.btnYes), () => { order.Payments.RemoveAll(uncombinable.Contains); Add(type); })
					.Answer(nameof(IMessagePopup.btnNo), null));
				return;
			}
			var payment = new PaymentData { Name = type.Name, Register = register };
			order.Payments.Add(payment);
			if (type.TransactionTypes.Count > 0)
				Front.Show(new ChooserScreen(Front, type.TransactionTypes, _ => { }));
			AskCustomerAndVouchers(Front, type, () => { });
			if (type.AsksComment)
				Front.Show(InputScreen.Text(Front, typeof(IKeyboardPopup), nameof(IKeyboardPopup.txtInput), comment =>
				{
					if (!string.IsNullOrEmpty(comment))
						return;
					order.Payments.Remove(payment);
					Front.Show(new MessageScreen(Front, "Не введен обязательный комментарий."));
				}));
		}

		/// <summary>
		/// What a type asks when a payment or a prepayment of it is added: the customer, then the
		/// voucher count.
		/// </summary>
		public static void AskCustomerAndVouchers(FrontApp front, PaymentTypeData type, Action then)
		{
			void Vouchers()
			{
				if (type.AsksVouchers)
					front.Show(InputScreen.Number(front, typeof(IVoucherPaymentPopup), nameof(IVoucherPaymentPopup.numVoucherCount), _ => then()));
				else
					then();
			}
			if (type.AsksCustomer)
				front.Show(new ClosingPopupScreen(front, typeof(IStringSearchUserSelectionPopup), nameof(IStringSearchUserSelectionPopup.btnOk), Vouchers));
			else
				Vouchers();
		}

		private PaymentData LastPayment
		{
			get
			{
				if (Rows.Count == 0)
					order.Payments.Add(new PaymentData { Name = CashType, Register = register });
				return Rows.Last();
			}
		}

		private void Pay()
		{
			if (Rows.Count == 0 && Due < 0)
			{
				Front.Show(new MessageScreen(Front, "Сумма предоплат превышает сумму заказа.")
					.Answer(nameof(IMessagePopup.btnLeft), () => Front.Show(new PrepaysScreen(Front, order)))
					.Answer(nameof(IMessagePopup.btnMiddle), Back));
				return;
			}
			if (Rows.Count == 0 && Due == 0)
			{
				Front.Show(new MessageScreen(Front, "Заказ полностью оплачен предоплатой. Закрыть заказ?").Answer(nameof(IMessagePopup.btnYes), () => Close(0m, false)));
				return;
			}
			var entered = Rows.Count > 0;
			if (!entered)
				order.Payments.Add(new PaymentData { Name = CashType, Sum = Due, Register = register });
			var zero = Rows.FirstOrDefault(p => p.Sum == 0);
			if (zero != null)
			{
				void Delete() => order.Payments.Remove(zero);
				Front.Show(new MessageScreen(Front, $"Оплата «{zero.Name}» имеет нулевую сумму. Оплатить заказ?", () => { Delete(); Pay(); })
					.Answer(nameof(IMessagePopup.btnLeft), () => { Delete(); Pay(); })
					.Answer(nameof(IMessagePopup.btnMiddle), Delete)
					.Answer(nameof(IMessagePopup.btnCancel), Back)
					.Answer(nameof(IMessagePopup.btnRetry), Back));
				return;
			}
			var uncombinable = order.Prepays.FirstOrDefault(p => Front.Data.PaymentType(p.Name).Uncombinable);
			if (uncombinable != null)
			{
				Front.Show(new MessageScreen(Front, $"Тип «{uncombinable.Name}» некомбинируемый. Заказ не может содержать других типов оплаты."));
				return;
			}
			var incompatible = Rows.Select(p => FrontApp.Incompatibility(order, p.Name)).FirstOrDefault(m => m != null);
			if (incompatible != null)
			{
				Front.Show(new MessageScreen(Front, incompatible));
				return;
			}
			// A payment taken as a discount cannot close the order at a zero sum.
			var asDiscount = Rows.FirstOrDefault(p => Front.Data.PaymentType(p.Name).AsDiscount);
			if (asDiscount != null && asDiscount.Sum >= Due)
			{
				Front.Show(new MessageScreen(Front, $"Оплата «{asDiscount.Name}» проводится как скидка.{Environment.NewLine}Закрыть заказ на нулевую сумму такой оплатой невозможно."));
				return;
			}
			var change = Rows.Sum(p => p.Sum) - Due;
			var changeTypes = Rows.Where(p => Front.Data.PaymentType(p.Name).AllowsChange).Select(p => p.Name).Distinct().ToList();
			if (change > 0 && changeTypes.Count == 0)
				Front.Show(new MessageScreen(Front, "В заказе присутствует ненулевая сумма сдачи, но нет ни одного типа оплаты, разрешающего расчет сдачи. Установите точную сумму заказа или удалите один из типов оплаты."));
			else if (change > 0 && changeTypes.Count > 1)
				Front.Show(new MessageScreen(Front, "В заказе более одного типа оплаты, разрешающего расчет сдачи. Невозможно определить сумму оплаты. Установите точную сумму заказа или удалите один из типов оплаты."));
			else
			{
				// The change is given back in the type that allows it, as a payment less.
				if (change > 0)
					order.Payments.Add(new PaymentData { Name = changeTypes[0], Sum = -change, Register = register });
				Close(change, entered);
			}
		}

		/// <summary>
		/// Closes the order, or with a register left to pay moves on to its screen, under the
		/// change popup when a sum was entered.
		/// </summary>
		private void Close(decimal change, bool entered)
		{
			var next = register == null ? null : Front.RegistersOf(order).SkipWhile(r => r != register).Skip(1).FirstOrDefault();
			if (next != null)
			{
				Front.Navigate(new PaymentScreen(Front, order, next));
				if (entered)
					Front.Show(new ChangeScreen(Front, change, null));
				return;
			}
			Front.CloseOrder(order);
			if (change > 0)
				Front.Show(new ChangeScreen(Front, change, () => Front.ShowPrimaryScreen(order)));
			else
				Front.ShowPrimaryScreen(order);
		}
	}

	/// <summary>
	/// An order's prepayments: one is added of the chosen type and sum, fiscal when its cheque is
	/// printed, on the register chosen when the order's dishes have several. Deleting them needs
	/// a permission when one is fiscal, and tells when one is not.
	/// </summary>
	internal sealed class PrepaysScreen : Screen
	{
		public PrepaysScreen(FrontApp front, OrderData order) : base(front, typeof(IPrepaysPopup))
		{
			var prepay = new PaymentData { Name = PaymentScreen.CashType };
			foreach (var group in new[] { "Cash", "BankCard", "NonCash" })
				Button("btnType" + group, () =>
				{
					var types = front.Data.PaymentTypes.Where(t => t.Button == group).Select(t => t.Name).ToList();
					if (types.Count == 1)
						prepay.Name = types[0];
					else
						front.Show(new ChooserScreen(front, types, name => prepay.Name = name));
				});
			var sum = Numpad(nameof(IPrepaysPopup.numSum));
			sum.OnChanged = _ => prepay.Sum = sum.Number;
			Button(nameof(IPrepaysPopup.btnExactSum), () => prepay.Sum = order.Due);
			Button(nameof(IPrepaysPopup.btnCheque), () => prepay.Fiscal = true);
			Button(nameof(IPrepaysPopup.btnAddPrepay), () =>
			{
				void Add() => PaymentScreen.AskCustomerAndVouchers(front, front.Data.PaymentType(prepay.Name), () =>
				{
					order.Prepays.Add(prepay);
					Close();
				});
				var registers = front.RegistersOf(order);
				var incompatible = FrontApp.Incompatibility(order, prepay.Name);
				if (incompatible != null)
					front.Show(new MessageScreen(front, incompatible));
				else if (registers.Count > 1)
					front.Show(new ChooserScreen(front, registers, register => { prepay.Register = register; Add(); }));
				else
					Add();
			}, () => prepay.Sum > 0);
			Button(nameof(IPrepaysPopup.btnDeletePrepay), () =>
			{
				void Delete()
				{
					order.Prepays.Clear();
					Close();
				}
				if (order.Prepays.All(p => p.Fiscal))
					front.Show(new PermissionScreen(front, Delete));
				else
				{
					Delete();
					front.Show(new MessageScreen(front, "Нефискальная предоплата удалена"));
				}
			}, () => order.Prepays.Count > 0);
			Button(nameof(IPrepaysPopup.btnClose), Close);
		}
	}

	/// <summary>
	/// Pays a waiter's order to the waiter from the orders screen, who then owes the sum; only
	/// the waiter's own orders. A delivery is prepaid here once a user with the right allows it.
	/// </summary>
	internal sealed class PreliminaryPaymentsScreen : Screen
	{
		public PreliminaryPaymentsScreen(FrontApp front, OrderData order) : base(front, typeof(IPreliminaryPaymentsPopup))
		{
			var sum = 0m;
			var entered = Numpad(nameof(IPreliminaryPaymentsPopup.numSum));
			entered.OnChanged = _ => sum = entered.Number;
			Button(nameof(IPreliminaryPaymentsPopup.btnExactSum), () => sum = order.Due);
			Button(nameof(IPreliminaryPaymentsPopup.btnAddPrepay), () =>
			{
				if (order.Waiter != front.User.Name)
				{
					front.Show(new MessageScreen(front, "У Вас нет доступа к чужим заказам. Дистанционная оплата невозможна.").Answer(nameof(IMessagePopup.btnMiddle), Close));
					return;
				}
				order.Prepays.Add(new PaymentData { Name = PaymentScreen.CashType, Sum = sum, Fiscal = true });
				front.State.WaiterDebts[order.Waiter] = front.State.WaiterDebts.GetValueOrDefault(order.Waiter) + sum;
				Close();
			});
			Button(nameof(IPreliminaryPaymentsPopup.btnPreliminaryPaymentsPay), () => front.Show(new PermissionScreen(front, () =>
			{
				order.Prepays.Add(new PaymentData { Name = PaymentScreen.CashType, Sum = sum, Fiscal = true });
				Close();
			})), () => sum > 0);
		}
	}

	/// <summary>
	/// Whether an order whose dishes go to several registers is paid register by register.
	/// </summary>
	internal sealed class MultiRegistersScreen : Screen
	{
		public MultiRegistersScreen(FrontApp front, OrderData order) : base(front, typeof(IMultiCashRegistersSelectionPopup))
		{
			void Pay(string register)
			{
				order.InPayment = true;
				front.Navigate(new PaymentScreen(front, order, register));
			}
			Button(nameof(IMultiCashRegistersSelectionPopup.btnShouldSplit), () => Pay(front.RegistersOf(order)[0]));
			Button(nameof(IMultiCashRegistersSelectionPopup.btnDontSplit), () => Pay(null));
		}
	}

	/// <summary>
	/// The change to give back; OK goes on to what the payment left to do, or only closes.
	/// </summary>
	internal sealed class ChangeScreen : Screen
	{
		public ChangeScreen(FrontApp front, decimal change, Action ok) : base(front, typeof(IChangeViewPopup))
		{
			Model = Models.Create<IChangeModel>(("CurrentCurrencySum", () => $"{change:F2}\u00A0р."));
			Button(nameof(IChangeViewPopup.btnOk), ok ?? (Action)Close);
		}
	}
}
