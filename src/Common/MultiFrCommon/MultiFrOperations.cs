/*
 * Helpers that drive the point-of-sale screens through order payment and prepayment when several
 * cash registers are configured, and check report sums after a payment. GoToPaymentViewMultiFR
 * opens the register selection popup from the order screen and is what both pay methods call when
 * they start from an order edit view. Each step clicks a control and then blocks on
 * TestContext.ViewManager until the next expected view appears, so the calls must follow the
 * screen order the application shows.
 */
using System;
using System.Linq;
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Services;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.Exceptions;
using Brarovo.Front.Automation.Tests.Framework.Extensions;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Services;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.MultiFr;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Common.MultiFrCommon
{
	internal static class MultiFrOperations
	{
		/// <summary>
		/// Timeout for the change popup after a split payment, built from TestTiming.PaymentTimeout
		/// taken as seconds.
		/// </summary>
		private static readonly TimeSpan PaymentInterval = TimeSpan.FromSeconds(TestTiming.PaymentTimeout);

		public static IPaymentView GoToPaymentViewMultiFR(IOrderEditView orderEditView, bool printPrecheque = false, bool splitFR = false)
		{
			// The null assertion runs only when a precheque is requested, so a null view without
			// it fails later at the cash button instead.
			if (printPrecheque)
			{
				Assert.NotNull(orderEditView);
				orderEditView.btnPrecheque.Click();
			}
			orderEditView.btnCash.Click();
			// Pressing cash with several registers opens a popup asking whether to split the order
			// across them; the choice decides whether the payment view appears once or twice.
			var multyFRPopup = TestContext.ViewManager.WaitForNavigate<IMultiCashRegistersSelectionPopup>();
			if (splitFR)
			{
				multyFRPopup.btnShouldSplit.Click();
			}
			else
			{
				multyFRPopup.btnDontSplit.Click();
			}
			var paymentView = TestContext.ViewManager.WaitForNavigate<IPaymentView>();
			return paymentView;
		}


		public static void AddPrepaymentMultiFR(IOrderEditView orderEditView, RestaurantCommon.PaymentType paymentType, string frName,
			string paymentName = null, User prepaymentConfirm = null, bool setSum = true, decimal sum = decimal.Zero)
		{
			// The prepayment total is captured first so the final wait can detect that the new
			// prepayment was applied.
			var sumBefore = orderEditView.Model.PrepaysSum;
			orderEditView.btnPrepay.Click();
			var prepaysPopup = TestContext.ViewManager.WaitForNavigate<IPrepaysPopup>();
			if (paymentType == RestaurantCommon.PaymentType.BankCard)
			{
				prepaysPopup.btnTypeBankCard.Click();
				var banksPopup = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
				// Single requires exactly one list item named paymentName, so a null, missing or
				// duplicated name throws here.
				banksPopup.lstItems.Click(banksPopup.lstItems.Items.Single(p => p.Name == paymentName));
			}
			else if (paymentType == RestaurantCommon.PaymentType.NonCash)
			{
				prepaysPopup.btnTypeNonCash.Click();
				var banksPopup = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
				banksPopup.lstItems.Click(banksPopup.lstItems.Items.Single(p => p.Name == paymentName));
			}
			else if (paymentType == RestaurantCommon.PaymentType.Cash)
			{
				WaitHelper.WaitForState(() => prepaysPopup.btnTypeCash.IsVisible,
					"Доступна кнопка Оплата наличными [на экране кассы]", "AddPrepaymentMultiFR");
				prepaysPopup.btnTypeCash.Click();
				// For cash a method chooser appears only when a payment name is given.
				if (paymentName != null)
				{
					var banksPopup = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
					banksPopup.lstItems.Click(banksPopup.lstItems.Items.Single(p => p.Name == paymentName));
				}
			}
			if (setSum)
			{
				// A zero sum means the exact-sum button is used instead of typing an amount.
				if (sum == decimal.Zero)
				{
					prepaysPopup.btnExactSum.Click();
				}
				else
				{
					prepaysPopup.numSum.SetValueSafe(sum.ToString());
				}
			}
			prepaysPopup.btnAddPrepay.Click();
			
			// After adding, a chooser asks which cash register takes the prepayment; frName
			// selects it.
			TestContext.ViewManager.WaitForNavigate<IChooserPopup>().lstItems.Click(p => p.Name == frName);
			

			if (prepaymentConfirm != null)
				TestContext.SlideCardService.Auth(prepaymentConfirm.Card);

			// The popup is closed only if its close button is enabled at this point.
			if (prepaysPopup.btnClose.IsEnabled)
			{
				prepaysPopup.btnClose.Click();
			}

			WaitHelper.WaitForState(() => orderEditView.Model.PrepaysSum != sumBefore,
				"Waiting apply prepayment", "AddPrepaymentMultiFR");
		}

		public static void PayOrderFixedSumMFR(IView currentView, bool printPrecheque = false, bool splitOrder = false)
		{
			IPaymentView paymentView = null;
			// Starting from an order screen goes through register selection; starting already on a
			// payment view skips it; any other view type throws.
			switch (currentView)
			{
				case IOrderEditView orderEditView:
					paymentView = orderEditView.GoToPaymentViewMultiFR(printPrecheque, splitOrder);
					break;

				case IPaymentView currentPaymentView:
					paymentView = currentPaymentView;
					break;

				case IView otherView:
					throw new UnexpectedViewException(otherView);
			}

			paymentView.btnPay.Click();

			// With a split order a second payment view appears for the other register, and only in
			// this branch does the method wait for the lock button on the base view.
			if (splitOrder)
			{
				paymentView = TestContext.ViewManager.WaitForNavigate<IPaymentView>();
				WaitHelper.WaitForState(() => paymentView.btnPay.IsEnabled,
					"Ожидание доступности кнопки 'Оплатить'", nameof(PayOrderFixedSumMFR));

				paymentView.btnPay.Click();

				var commonBaseView = TestContext.ViewManager.WaitForNavigate<ICommonBaseView>();
				WaitHelper.WaitForState(() => commonBaseView.btnLock.IsEnabled,
					"Кнопка блокировки активировалась", nameof(PayOrderFixedSumMFR));
			}
		}


		///<summary>Функция оплаты быстрого заказа</summary>
		///<param name="currentView">Текущее представление</param>
		///<param name="printPrecheque">Требуется ли печать предчека</param>
		public static void PayOrderFastMultiFr(IView currentView, bool printPrecheque = false, decimal sum = decimal.Zero, int orderNumber = 0, int itemsCount = 0, bool splitOrder = false)
		{
			IPaymentView paymentView = null;
			switch (currentView)
			{
				case IOrderEditView orderEditView:
					// orderNumber is overwritten from the order model here; when starting from a
					// payment view the caller's value is kept.
					orderNumber = orderEditView.Model.Order.Number;
					paymentView = orderEditView.GoToPaymentViewMultiFR(printPrecheque, splitOrder);
					break;

				case IPaymentView currentPaymentView:
					paymentView = currentPaymentView;
					break;

				case IView otherView:
					throw new UnexpectedViewException(otherView);
			}

			// The report total is read before paying so CheckSumAfterPayment can compare against
			// it.
			var sumBefore = TestContext.ReportService.GetCurrentSum();

			paymentView.PayOrder(true);

			if (splitOrder)
			{
				// After the first part of a split payment a change popup appears; it is waited for
				// up to PaymentInterval and confirmed only if OK is enabled.
				var changeViewPopup= TestContext.ViewManager.WaitForNavigate<IChangeViewPopup>(PaymentInterval);
				if (changeViewPopup.btnOk.IsEnabled)
				{
					changeViewPopup.btnOk.Click();
				}

				paymentView = TestContext.ViewManager.WaitForNavigate<IPaymentView>();
				WaitHelper.WaitForState(() => paymentView.btnExactSum.IsEnabled,
					"Ожидание доступности кнопки 'Точная сумма'", nameof(PayOrderFastMultiFr));

				paymentView.btnExactSum.Click();
				WaitHelper.WaitForState(() => paymentView.btnPay.IsEnabled,
					"Ожидание доступности кнопки 'Оплатить'", nameof(PayOrderFastMultiFr));

				paymentView.btnPay.Click();
			}

			var commonBaseView = TestContext.ViewManager.WaitForNavigate<ICommonBaseView>();
			WaitHelper.WaitForState(() => commonBaseView.btnLock.IsEnabled,
				"Кнопка блокировки активировалась", nameof(PayOrderFastMultiFr));


			// Report checks are skipped when sum is zero; the per-order check also needs a nonzero
			// orderNumber and itemsCount, e.g. sum 150, orderNumber 0 checks only the report
			// total.
			if (sum == decimal.Zero)
				return;
			TestContext.SystemService.WaitForIdle();
			TestContext.ReportService.CheckSumAfterPayment(sum, sumBefore);
			if (orderNumber == 0)
				return;
			if (itemsCount == 0)
				return;
			TestContext.ReportService.FastCheckAfterPayment(orderNumber, sum, itemsCount);
		}
	}
}
