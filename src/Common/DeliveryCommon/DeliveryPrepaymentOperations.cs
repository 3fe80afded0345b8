using System;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Common.DeliveryCommon
{
	/// <summary>
	/// Содержит методы для работы с доставкой: работа с предварительной оплатой
	/// </summary>
	internal static class DeliveryPrepaymentOperations
	{
		private static readonly TimeSpan IncreasedCrashTimeout = TimeSpan.FromSeconds(TestTiming.IncreasedCrashTimeout);

		#region Public methods

		/// <summary>
		/// Добавление предварительной оплаты для заказа доставки с произведением оплаты картой
		/// </summary>
		public static void AddDeliveryPrepayment(IDeliveryEditView deliveryOrderView, User user)
		{
			// Either button may be the active one, depending on the order's state, so the wait
			// accepts both; it fails only if neither becomes active within 120 seconds.
			WaitHelper.WaitForState(() => deliveryOrderView.btnPreliminaryPaymentOpened.IsActive || deliveryOrderView.btnPreliminaryPayment.IsActive, IncreasedCrashTimeout,
				$"Проверка того, что кнопка {deliveryOrderView.btnPreliminaryPaymentOpened.Name} или кнопка {deliveryOrderView.btnPreliminaryPayment.Name} активна");

			//Открытие формы платежа заказа доставки на сумму заказа
			if (deliveryOrderView.btnPreliminaryPaymentOpened.IsActive)
			{
				// Checked again after the wait, so the click goes to whichever button is active at
				// that moment.
				deliveryOrderView.btnPreliminaryPaymentOpened.Click();
			}
			else
			{
				deliveryOrderView.btnPreliminaryPayment.Click();
			}

			//Выбор кнопки «На всю сумму»
			var preliminaryPaymentsPopup = TestContext.ViewManager.WaitForNavigate<IPreliminaryPaymentsPopup>();
			preliminaryPaymentsPopup.btnExactSum.Click();

			//Внесение предоплаты
			preliminaryPaymentsPopup.btnPreliminaryPaymentsPay.Click();
			// The card swipe must follow the pay click, because the swipe is what authorises the
			// card payment.
			TestContext.SlideCardService.Auth(user.Card);
			var navigationTimeout = TimeSpan.FromSeconds(TestTiming.PaymentTimeout);
			// Returning to the delivery order screen marks the prepayment as finished; allowed up
			// to 60 seconds.
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>(navigationTimeout);
		}

		#endregion

	}
}
