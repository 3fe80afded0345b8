/*
 * Drives the point-of-sale payment screens from UI tests: each method presses buttons on a view,
 * waits through TestContext.ViewManager for the next view or popup, and checks popup texts with
 * NUnit. GoToPaymentView leads from the order-edit screen to the payment view. PayOrderFast and
 * PayOrderFixedSum accept an order-edit, fast-food or payment view and reach the payment view the
 * same way. SelectPaymentType, SetPaymentSum and PayOrder work on an open payment view, and
 * PayOrder answers the popup that a given PaymentConditions value predicts. Card swipes go through
 * TestContext.SlideCardService, and several methods finish by waiting up to PaymentInterval for
 * the lock button of the common base view to become enabled.
 */
using System;
using System.Linq;
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Exceptions;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Controls;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Services;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon
{
    /// <summary>
    /// Операции на экранах опций платежа и рассчета
    /// </summary>
    internal static class PaymentOperations
    {
        /// <summary>
        /// Timeout built from TestTiming.PaymentTimeout, read as seconds. It bounds the
        /// post-payment waits in PayOrderWithChange, StornoOrder, PayOrderFast and
        /// PayOrderFixedSum, so changing that setting changes all of them.
        /// </summary>
        private static readonly TimeSpan PaymentInterval = TimeSpan.FromSeconds(TestTiming.PaymentTimeout);

		/// <summary>
		/// Перейти на экран оплыты
		/// </summary>
		/// <param name="orderEditView">Экранов редактирования</param>
		/// <param name="printPrecheque">Выбран ли печать пречека</param>
		public static IPaymentView GoToPaymentView(IOrderEditView orderEditView, bool printPrecheque = false)
        {
            // The precheque button is pressed before the cash button only when requested. The null
            // assertion covers only this branch, so a null view without precheque fails at the
            // cash click with a NullReferenceException instead of an assertion message.
            if (printPrecheque)
            {
                Assert.NotNull(orderEditView);
                orderEditView.btnPrecheque.Click();
            }

            orderEditView.btnCash.Click();
            // Blocks until the payment view becomes current and returns that instance, so callers
            // can go straight on to choosing a payment type or paying.
            return TestContext.ViewManager.WaitForNavigate<IPaymentView>();
        }

        /// <summary>
        /// Рассчитать заказ с ненуллевой суммой сдачи.
        /// </summary>
        /// <param name="paymentView">Экран выбора типа оплаты</param>
        public static void PayOrderWithNonZeroChange(IPaymentView paymentView)
        {
            // Pressing Pay is expected to raise a message popup here rather than the change popup,
            // and the full text is compared exactly, so any wording change in the application
            // fails this check.
            paymentView.btnPay.Click();
            IMessagePopup messageView = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();

            Assert.AreEqual("В заказе присутствует ненулевая сумма сдачи, но нет ни одного типа оплаты, разрешающего расчет сдачи. Установите точную сумму заказа или удалите один из типов оплаты.", 
				messageView.Model.Message, 
				"Проверка текста сообщения о ненулевой сумме сдачи."
			);

            // Closing the popup with OK is the last step, and nothing here pays the order.
            messageView.btnOK.Click();
        }

        /// <summary>
        /// Рассчитать заказ.
        /// </summary>
        /// <param name="paymentView">Экран выбора типа оплаты</param>
        public static void PayOrderWithChange(IPaymentView paymentView)
        {
            // Pay is clicked only when the button is both active and enabled. Otherwise no click
            // happens, and the method still goes on to wait for the change popup.
            if (paymentView.btnPay.IsActive && paymentView.btnPay.IsEnabled)
            {
                paymentView.btnPay.Click();
            }

            var changeView = TestContext.ViewManager.WaitForNavigate<IChangeViewPopup>();

            // The change popup is confirmed only if its OK button is active and enabled.
            if (changeView.btnOk.IsActive && changeView.btnOk.IsEnabled)
            {
                changeView.btnOk.Click();
            }    

           // After the change popup the common base view is awaited, and the method returns only
           // once its lock button is enabled within PaymentInterval.
           var currentView = TestContext.ViewManager.WaitForNavigate<ICommonBaseView>();
            WaitHelper.WaitForState(()=>currentView.btnLock.IsEnabled, PaymentInterval, $"Кнопка блокировки активировалась", nameof(PayOrderWithChange));
        }

		/// <summary>
		/// Выбрать тип оплаты
		/// </summary>
		/// <param name="paymentView">Экран выбора типа оплаты</param>
		/// <param name="paymentType">Тип оплаты</param>
		/// <param name="paymentName">Название типа оплаты</param>
		/// <param name="transactionType">Тип скидки при трансакционных оплатах</param>
		/// <param name="customerName">Имя гостя для оплат, предполагающих выбор гостя</param>
		/// <param name="contractorCard">Карта контрагента для оплат, требующих валидацию контрагента</param>
		/// <param name="voucherAmount">Кол-во ваучеров для оплат ваучерами</param>
		/// <param name="commentIsRequired">Является ли комментарий обязательным</param>
		/// <param name="commentText">Текст комментария</param>
		/// <param name="confirmationIsRequired">Является ли подтверждение/проверка пользователя</param>
		/// <param name="cardNumber">Номер бейджа/номер карты пользователя</param>
		public static void SelectPaymentType(
            IPaymentView paymentView,
            PaymentType paymentType,
            string paymentName = null,
            string transactionType = null,
            string customerName = null,
            string contractorCard = null,
            int voucherAmount = 0,
            bool commentIsRequired = false,
            string commentText = null,
            bool confirmationIsRequired = false,
            string cardNumber = null)
        {
            // Each payment kind presses its own button and then waits for the chooser popup. When
            // paymentName is given, Single picks the one item with exactly that name and throws if
            // none or several match. With paymentName null no item is clicked.
            if (paymentType == PaymentType.BankCard)
            {
                paymentView.btnTypeBankCard.Click();
                var paymentTypeSelectorView = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
                if (paymentName != null)
                {
                    paymentTypeSelectorView.lstItems.Click(paymentTypeSelectorView.lstItems.Items.Single(p => p.Name == paymentName));
                }
            }
            else if (paymentType == PaymentType.WriteOffType)
            {
                paymentView.btnTypeWriteOff.Click();
                var paymentTypeSelectorView = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
                if (paymentName != null)
                {
                    paymentTypeSelectorView.lstItems.Click(paymentTypeSelectorView.lstItems.Items.Single(p => p.Name == paymentName));
                }
                // For write-off a second item named transactionType is chosen from the same
                // chooser reference after the payment item, again by exact name.
                if (transactionType != null)
                {
                    paymentTypeSelectorView.lstItems.Click(paymentTypeSelectorView.lstItems.Items.Single(t => t.Name == transactionType));
                }
            }
            else if (paymentType == PaymentType.NonCash)
            {
                paymentView.btnTypeNonCash.Click();
                var paymentTypeSelectorView = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
                if (paymentName != null)
                {
                    paymentTypeSelectorView.lstItems.Click(paymentTypeSelectorView.lstItems.Items.Single(p => p.Name == paymentName));
                }
                // A customerName only leads to waiting for the user-selection popup and confirming
                // it with OK; the name value itself is entered nowhere. The contractor card is
                // swiped in this branch only when no customer name is given.
                if (customerName != null)
                {
                    var selectUserView = TestContext.ViewManager.WaitForNavigate<IStringSearchUserSelectionPopup>();
                    selectUserView.btnOk.Click();
                }
                else if (contractorCard != null)
                {
                    TestContext.SlideCardService.Auth(contractorCard);
                    // Clearing the local copy keeps the contractor-card swipe after the branches
                    // from swiping the same card a second time.
                    contractorCard = null;
                }
                // The voucher popup is awaited only for a non-zero voucherAmount, which is set as
                // the count before confirming; for example, 3 sets the counter to 3.
                if (voucherAmount != 0)
                {
                    var voucherView = TestContext.ViewManager.WaitForNavigate<IVoucherPaymentPopup>();
                    voucherView.numVoucherCount.SetValue(voucherAmount);
                    voucherView.btnOk.Click();
                }
            }
            else if (paymentType == PaymentType.Cash)
            {
                // Cash is the only branch that first waits for its button to become visible before
                // clicking it.
                WaitHelper.WaitForState(() => paymentView.btnTypeCash.IsVisible,
                    "Ожидаем отображения кнопки Оплата наличными на экране кассы",
                    nameof(SelectPaymentType));

                paymentView.btnTypeCash.Click();
                var paymentTypeSelectorView = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
                if (paymentName != null)
                {
                    paymentTypeSelectorView.lstItems.Click(paymentTypeSelectorView.lstItems.Items.Single(p => p.Name == paymentName));
                }
            }

            // Reached for bank card, write-off and cash, and for non-cash when customerName is
            // also set, because only the non-cash contractor branch clears the card.
            if (contractorCard != null)
            {
                TestContext.SlideCardService.Auth(contractorCard);
            }
            // With a required comment the keyboard popup receives the text and is confirmed. An
            // empty string, unlike null, is expected to raise the missing-comment message. After
            // that message is closed, the method returns before any confirmation swipe.
            if (commentIsRequired)
            {
                var keyboardView = TestContext.ViewManager.WaitForNavigate<IKeyboardPopup>();
                keyboardView.txtInput.Text = commentText;
                keyboardView.btnOk.Click();
                if (commentText == string.Empty)
                {
                    var messageView = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                    Assert.AreEqual("Не введен обязательный комментарий.", messageView.Model.Message, 
					"Проверка текста сообщения об отсутствии обязательного комментария.");
                    messageView.btnOK.Click();
                    return;
                }
            }
            if (confirmationIsRequired)
            {
                // The confirmation swipe uses cardNumber when it is given, otherwise the card of
                // the current user from CurrentUserService.
                TestContext.SlideCardService.Auth(cardNumber ?? TestContext.CurrentUserService.Card);
            }
        }

        /// <summary>
        /// Действия при добавлении некомбинируемой оплаты
        /// </summary>
        /// <param name="paymentView">Экран выбора типа оплаты</param>
        /// <param name="deleteAllPayments">Следует ли удалить все оплаты</param>
        /// <param name="keepAllPayments">Следует ли оставить все оплаты</param>
        /// <param name="deleteUncombinablePayment">Следует ли удалить некомбинируемую оплату</param>
        public static void DeleteAddedPayments(IPaymentView paymentView, bool deleteAllPayments = false, bool keepAllPayments = false, bool deleteUncombinablePayment = false)
        {
            // A message popup must appear after a payment was added. The flags are checked in the
            // order deleteAllPayments, keepAllPayments, deleteUncombinablePayment, and only the
            // first true one acts. With all three false the popup gets no click.
            var messageView = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
            if (deleteAllPayments)
            {       
                // The first two cases expect the same question and differ only in the answer, Yes
                // versus No.
                Assert.AreEqual("Невозможно добавить некомбинируемый тип оплаты. Вы хотите удалить все оплаты?", messageView.Model.Message, 
					"Проверка текста сообщения об удалении всех оплат с последующим удалением."
				);
                messageView.btnYes.Click();

            }

            else if(keepAllPayments)
            {
                Assert.AreEqual("Невозможно добавить некомбинируемый тип оплаты. Вы хотите удалить все оплаты?", messageView.Model.Message,
					"Проверка текста сообщения об удалении всех оплат.");
                messageView.btnNo.Click();
            }

            else if(deleteUncombinablePayment)
            {
                // This case expects the text about adding a payment to an uncombinable type and
                // answers Yes.
                Assert.AreEqual("Невозможно добавить тип оплаты к некомбинируемому типу. Вы хотите удалить оплату?", messageView.Model.Message,
					"Проверка текста сообщения об удалении некомбинируемого типа оплаты.");
                messageView.btnYes.Click();
            }
        }

        /// <summary>
        /// Рассчитать заказ с учетом условий, накладываемых типом оплаты
        /// </summary>
        /// <param name="paymentView">Экран выбора типа оплаты</param>
        /// <param name="setSum">Следует ли уствновить сумму</param>
        /// <param name="sum">Сумма для начисления</param>
        /// <param name="payOrder">Следует ли рассчитывать заказ</param>
        /// <param name="condition">Условие, накладываемое оплатой</param>
        /// <param name="paymentName">Имя типа оплаты</param>
        /// <param name="discountType">Тип скидки (если имеется)</param>
        /// <param name="paymentTypeWithDiscount">Типа оплаты со скидкой (если имеется)</param>
        public static void PayOrder(
            IPaymentView paymentView, 
            bool setSum, 
            decimal sum = 0, 
            bool payOrder = true,
            PaymentConditions? condition = null,
            string paymentName = null,
            string discountType = null,
            bool paymentTypeWithDiscount = false
            )
        {
            // The sum goes through the payment view's SetPaymentSum call only when setSum is true;
            // otherwise sum is ignored.
            if (setSum)
            {
                paymentView.SetPaymentSum(sum);
            }

            // With payOrder false the method only sets the sum and presses nothing else.
            if (payOrder)
            {
                // Waits for Pay to become active before clicking; this wait uses the helper's
                // default timeout, not PaymentInterval.
                WaitHelper.WaitForState(()=> paymentView.btnPay.IsActive, "Ожидаем доступность кнопки Оплатить на экране кассы", nameof(PayOrder));
                paymentView.btnPay.Click();
                // With no condition the method returns right after the Pay click and waits for
                // nothing. Otherwise a message popup must appear, and the condition decides which
                // text is checked and which button answers it.
                if (condition != null)
                {
                    var messageView = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                    // The zero-payment cases check only a fragment of the message with
                    // Does.Contain. OK accepts, while Cancel declines and is followed by pressing
                    // btnOrder on the payment view.
                    if (condition == PaymentConditions.ClickYesIfZeroPaymentExist)
                    {
                        Assert.That(messageView.Model.Message, Does.Contain("имеет нулевую сумму. Оплатить заказ?"), 
						"Проверка текста сообщения о нулевой сумме платежа.");
                        messageView.btnOK.Click();
                    }
                    else if (condition == PaymentConditions.ClickNoIfZeroPaymentExist)
                    {
                        Assert.That(messageView.Model.Message, Does.Contain("имеет нулевую сумму. Оплатить заказ?"), 
							"Проверка текста сообщения о нулевой сумме платежа.");
                        messageView.btnCancel.Click();
                        paymentView.btnOrder.Click();
                    }
                    else if (condition == PaymentConditions.PayWithZeroPayment)
                    {
                        Assert.That(messageView.Model.Message, Does.Contain("имеет нулевую сумму."), 
							"Проверка текста сообщения о нулевой сумме платежа.");
                        messageView.btnLeft.Click();
                    }
                    else if (condition == PaymentConditions.DeleteZeroPayment)
                    {
                        Assert.That(messageView.Model.Message, Does.Contain("имеет нулевую сумму."), 
							"Проверка текста сообщения о нулевой сумме платежа.");
                        messageView.btnMiddle.Click();
                    }
                    else if (condition == PaymentConditions.CancelZeroPayment)
                    {
                        Assert.That(messageView.Model.Message, Does.Contain("имеет нулевую сумму."), 
							"Проверка текста сообщения о нулевой сумме платежа.");
                        messageView.btnRetry.Click();
                        paymentView.btnOrder.Click();
                    }
                    else if (condition == PaymentConditions.IncompatibleDiscountExists)
                    {      
                        // The expected text is built from paymentName and discountType, so both
                        // must be passed for this condition. After OK and btnOrder, the same
                        // messageView object is read again for the second message instead of
                        // waiting for a new popup. One more OK follows when
                        // paymentTypeWithDiscount is true.
                        Assert.AreEqual($"Тип оплаты «{paymentName}» и тип скидки «{discountType}» несовместимы.", messageView.Model.Message, 
						"Проверка текста сообщения о несовместимости типа оплаты и типа скидки");
                        messageView.btnOK.Click();
                        paymentView.btnOrder.Click();
                        Assert.AreEqual("Будут удалены все непроведенные оплаты.", messageView.Model.Message,
						"Проверка сообщения об удалении непроведенных оплат.");
                        messageView.btnYes.Click();
                        if (paymentTypeWithDiscount)
                        {
                            messageView.btnOK.Click();
                        }
                    }
                    else if (condition == PaymentConditions.UncombinablePrepaymentExists)
                    {
                        // This text also needs paymentName, which is inserted between the
                        // guillemets.
                        Assert.AreEqual($"Тип «{paymentName}» некомбинируемый. Заказ не может содержать других типов оплаты.", messageView.Model.Message, 
						"Проверка сообщения о том, что тип оплаты некомбинируемый.");
                        messageView.btnOK.Click();
                    }
                    else if (condition == PaymentConditions.FullSumPrepayment)
                    {
                        // For a full-sum prepayment the popup is answered Yes without checking its
                        // text.
                        messageView.btnYes.Click();
                    }
                    else if (condition == PaymentConditions.DeleteExceedingPrepaymet)
                    {
                        // An exceeding prepayment is handled by opening the prepayment list with
                        // the left button, deleting a prepayment and swiping the current user's
                        // card. The method then waits for Pay to become enabled, sets the exact
                        // sum and pays again.
                        messageView.btnLeft.Click();
                        var prepayView = TestContext.ViewManager.WaitForNavigate<IPrepaysPopup>();
                        prepayView.btnDeletePrepay.Click();
                        TestContext.SlideCardService.Auth(TestContext.CurrentUserService.Card);
                        WaitHelper.WaitForState(()=>paymentView.btnPay.IsEnabled, "Ожидаем, что кнопка Оплатить на экране кассы доступна", nameof(PayOrder));
                        paymentView.btnExactSum.Click();
                        paymentView.btnPay.Click();

                    }
                    else if (condition == PaymentConditions.CancelIfExceedingPrepayment)
                    {
                        // Cancelling an exceeding prepayment answers with the middle button and
                        // then presses btnOrder.
                        messageView.btnMiddle.Click();
                        paymentView.btnOrder.Click();
                    }
                    else if (condition == PaymentConditions.ZeroPaymentAsDiscount)
                    {
                        // The expected message joins two sentences with Environment.NewLine, so it
                        // matches only if the popup text uses that same line break.
                        Assert.AreEqual($"Оплата «{paymentName}» проводится как скидка.{Environment.NewLine}Закрыть заказ на нулевую сумму такой оплатой невозможно.", 
						messageView.Model.Message,
						"Проверка сообщения о том, что оплата проводится как скидка.");
                        messageView.btnOK.Click();
                    }
                    else if (condition == PaymentConditions.SeveralChangePaymentTypes)
                    {
                        // The full text about several change-allowing payment types is compared,
                        // then closed with OK. A condition value with no branch here still waits
                        // for the popup but clicks nothing.
                        Assert.AreEqual("В заказе более одного типа оплаты, разрешающего расчет сдачи. Невозможно определить сумму оплаты. Установите точную сумму заказа или удалите один из типов оплаты.", messageView.Model.Message,
						"Проверка сообщения о том, что в заказе больше одного типа, разрешающего расчет сдачи.");
                        messageView.btnOK.Click();
                    }
                }
            }
        }

        /// <summary>
        /// Получить сдачу
        /// </summary>
        /// <param name="changeView">Экран выдачи сдачи</param>
        /// <param name="changeSum">Сумма, которую следует выдать в качестве сдачи</param>
        public static void GetChange(IChangeViewPopup changeView, decimal changeSum)
        {
            // The expected text is the sum formatted with two decimals in the current culture,
            // then U+00A0 and the currency suffix. For example, 150.5 gives 150.50 or 150,50
            // depending on culture. It is compared with CurrentCurrencySum from the popup model.
            Assert.AreEqual($"{changeSum:F2}\u00A0р.", changeView.Model.CurrentCurrencySum, 
			"Проверка сообщения о сумме сдачи.");
            changeView.btnOk.Click();
        }

        /// <summary>
        /// Сторнировать заказ
        /// </summary>
        /// <param name="view">Экран, на котором следует выполнить сторнирование</param>
        /// <param name="orderNumber">Номер заказа, который следует сторнировать</param>
        /// <param name="fromClosedOrdersScreen">Выполняется ли сторнирование на экране "Закрытые заказы"</param>
        public static void StornoOrder(IView view, int orderNumber, bool fromClosedOrdersScreen = false)
        {
            ICurrentClosedOrdersView currentClosedOrdersView;
            // Only the additional-operations view needs a click to open closed orders. A
            // closed-orders view or null is taken as already there, and any other view throws
            // UnexpectedViewException before anything is clicked.
            switch (view)
            {
                case IAdditionalOperationsView additionalOperationsView:
                    additionalOperationsView.btnClosedOrders.Click();
                    break;
                case ICurrentClosedOrdersView _:
                case null:
                    break;
                default:
                    throw new UnexpectedViewException(view);
            }

            // Every accepted case then waits for the closed-orders view, so a null argument relies
            // on that view becoming current.
            currentClosedOrdersView = TestContext.ViewManager.WaitForNavigate<ICurrentClosedOrdersView>();

            // The steps come in two orders. By default the order is opened first and partial
            // storno is pressed on its detail view. From the closed-orders screen, storno is
            // pressed first and the order is chosen afterwards. In both cases orders are matched
            // by Number.
            if (!fromClosedOrdersScreen)
            {
                currentClosedOrdersView.lstClosedOrders.Click(o => o.Number == orderNumber);
                var closedOrderView = TestContext.ViewManager.WaitForNavigate<IClosedOrderView>();
                closedOrderView.btnPartialStorno.Click();

            }
            else
            {
                currentClosedOrdersView.btnPartialStorno.Click();
                currentClosedOrdersView.lstClosedOrders.Click(o => o.Number == orderNumber);
            }
            // Both paths end at the same confirmation popup, matched by a fragment and accepted
            // with OK. A card swipe with the service's default arguments follows.
            var message = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.That(message.Model.Message, Does.Contain("Хотите вернуть оплату?"), 
			"Проверка сообщения о возврате чека.");
            message.btnOK.Click();

            TestContext.SlideCardService.Auth();

            // Returns once the lock button on the common base view is enabled within
            // PaymentInterval.
            var commonBaseView = TestContext.ViewManager.WaitForNavigate<ICommonBaseView>();
            WaitHelper.WaitForState(()=>commonBaseView.btnLock.IsEnabled, PaymentInterval, $"Кнопка блокировки активировалась", nameof(StornoOrder));
        }

        /// <summary>
		/// Оплатить заказ за один шаг
		/// </summary>
		/// <param name="currentView">Экран редактирования заказа</param>
		/// <param name="printPrecheque">Выбран ли печать пречека</param>
		/// <param name="sum">Сумма оплаты</param>
		/// <param name="orderNumber">Номер заказа</param>
		/// <param name="itemsCount">Кол-во блюд в заказе</param>
        public static void PayOrderFast(
            IView currentView, 
			bool printPrecheque = false,
			decimal sum = 0,
			int orderNumber = 0,
			int itemsCount = 0
			)
        {
			// For order-edit and fast-food views the order number is read from the view's model
			// and replaces the argument; for a payment view the passed orderNumber is kept. Any
			// other view throws UnexpectedViewException.
			IPaymentView paymentView = null;
			switch (currentView)
			{
				case IOrderEditView orderEditView:
				{
					orderNumber = orderEditView.Model.Order.Number;
					// The full-service path reuses GoToPaymentView, so printPrecheque applies. The
					// fast-food path presses cash directly and ignores printPrecheque.
					paymentView = GoToPaymentView(orderEditView, printPrecheque);
					break;
				}
				case IOrderEditFFView fastFoodView:
				{
					orderNumber = fastFoodView.Model.Order.Number;
					fastFoodView.btnCash.Click();
					paymentView = TestContext.ViewManager.WaitForNavigate<IPaymentView>();
					break;
				}
				case IPaymentView currentPaymentView:
					paymentView = currentPaymentView;
					break;
				default:
					throw new UnexpectedViewException(currentView);
			}
		
			// The report sum is read before paying so that CheckSumAfterPayment can compare it
			// with the value after the payment.
			decimal currentSum = TestContext.ReportService.GetCurrentSum();
			// PayOrder gets setSum true, the default sum 0 and no condition, so no popup is
			// answered here.
			PayOrder(paymentView, true);
			// Unlike the other post-payment waits, the navigation itself is also bounded by
			// PaymentInterval here.
			var commonBaseView = TestContext.ViewManager.WaitForNavigate<ICommonBaseView>(PaymentInterval);
			WaitHelper.WaitForState(()=>commonBaseView.btnLock.IsEnabled, PaymentInterval, $"Кнопка блокировки активировалась", nameof(PayOrderFast));
            // A zero sum skips every report check. For example, PayOrderFast(view) pays and
            // returns right after the lock-button wait.
            if (sum == 0)  return;

            TestContext.SystemService.WaitForIdle();
            TestContext.ReportService.CheckSumAfterPayment(sum, currentSum);
            // The detailed check needs a non-zero order number and item count. From an edit view
            // the number comes from the model, so there only itemsCount decides.
            if (orderNumber == 0 || itemsCount == 0) return;

            TestContext.ReportService.FastCheckAfterPayment(orderNumber, sum, itemsCount);
        }

        /// <summary>
        /// Удалить платеж/скидку в режиме оплаты
        /// </summary>
        /// <param name="paymentView">Экран выбора типа оплаты</param>
        /// <param name="paymentItemName">Название типа оплаты/скидки</param>
        /// <param name="isFiscal">Нужно ли авторизоваться при удалении</param>
        public static void DeletePaymentItem(IPaymentView paymentView, string paymentItemName, bool isFiscal = false)
        {
            // A null name is rejected first because string.StartsWith does not accept null inside
            // the list predicate.
            if (paymentItemName == null)
            {
                throw new ArgumentNullException(nameof(paymentItemName));
            }
            // The payment item is picked by a name prefix, so the start of the shown name is
            // enough. The following confirmation popup is accepted with Yes.
            paymentView.lstPayments.Click(p => p.Name.StartsWith(paymentItemName));
            TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnYes.Click();

            // Fiscal items need an extra swipe with the service's default arguments after the
            // confirmation.
            if (isFiscal)
            {
                TestContext.SlideCardService.Auth();
            }
        }

        /// <summary>
        /// Вызов операции «Внесение/Выплата»
        /// </summary>
        /// <param name="additionalView">Экран дополнительных операций</param>
        /// <param name="paymentItemName">Название платежного типа внесения/выплаты</param>
        /// <param name="comment">Комментарий к внесению/выплате</param>
        /// <param name="sum">Сумма внесения/выплаты</param>
        /// <param name="user">Данные пользователя</param>
        /// <returns>Экран дополнительных операций по смене</returns>
        public static IAdditionalOperationsView PayInOut(
            IAdditionalOperationsView additionalView,
            string paymentItemName,
            string comment,
            int sum,
            User user)
        {
            // The pay-in/out button opens a chooser, and the item is matched by exact name. The
            // popup's left and right buttons are handed to the list click together with the
            // predicate.
            additionalView.btnPayInMoney.Click();

            var paymentTypeSelectorView = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
            paymentTypeSelectorView.lstItems.Click(
                p => p.Name == paymentItemName,
                paymentTypeSelectorView.btnLeft,
                paymentTypeSelectorView.btnRight);

            var payInOutPopup = TestContext.ViewManager.WaitForNavigate<IPayInOutPopup>();
            payInOutPopup.numSum.SetValue(sum);
            // With a comment the keyboard checkbox is cleared before the text is written. The text
            // is assigned even when comment is null.
            if (comment != null)
            {
                payInOutPopup.chkKeyboard.IsChecked = false;
            }
            payInOutPopup.txtComment.Text = comment;
            payInOutPopup.btnDo.Click();

            // The operation is completed with a swipe of the given user's card, and the method
            // returns the additional-operations view once it is current again.
            TestContext.SlideCardService.Auth(user.Card);
            return TestContext.ViewManager.WaitForNavigate<IAdditionalOperationsView>();
        }

        /// <summary>
        /// Рассчитать заказ с фиксированной суммой
        /// </summary>
        /// <param name="currentView">Экран редактирования заказа</param>
        /// <param name="printPrecheque">Выполняется ли печать пречека</param>
        public static void PayOrderFixedSum(IView currentView, bool printPrecheque = false)
        {
            // Uses the same view dispatch as PayOrderFast, without reading an order number.
            IPaymentView paymentView = null;
            switch (currentView)
            {
                case IOrderEditView orderEditView:
                    paymentView = GoToPaymentView(orderEditView, printPrecheque);
                    break;
                case IOrderEditFFView fastFoodView:
                    fastFoodView.btnCash.Click();
                    paymentView = TestContext.ViewManager.WaitForNavigate<IPaymentView>();
                    break;
                case IPaymentView currentPaymentView:
                    paymentView = currentPaymentView;
                    break;
                default:
                    throw new UnexpectedViewException(currentView);
            }

            // Pay is pressed with whatever sum the payment view already holds, without waiting for
            // the button or answering popups. The method then waits up to PaymentInterval for the
            // lock button.
            paymentView.btnPay.Click();
            var currentViewAfterPay = TestContext.ViewManager.WaitForNavigate<ICommonBaseView>();
            WaitHelper.WaitForState(() => currentViewAfterPay.btnLock.IsEnabled, PaymentInterval,
              $"Кнопка блокировки активировалась", nameof(PayOrderFixedSum));
        }

        /// <summary>
        /// Установить сумму оплаты
        /// </summary>
        /// <param name="paymentView">Экран выбора типа оплаты</param>
        /// <param name="sum">Значение суммы для установки</param>
        /// <remarks>По-умолчанию установит точную сумму заказа</remarks>
        public static void SetPaymentSum(IPaymentView paymentView, decimal sum = 0)
        {
            // Zero selects the exact-sum button; any other value, negative included, is typed into
            // the numeric field.
            if (sum == 0)
            {
                paymentView.btnExactSum.Click();
            }
            else
            {
                paymentView.numSum.SetValue(sum); 
            }                     
        }

        /// <summary>
        /// Полуить пречек и рассчитать заказ на официанта
        /// </summary>
        /// <param name="ordersByWaiterView">Окно платежей по официантам</param>
        /// <param name="slot">Слот, выбираемый для оплаты</param>
        /// <param name="sum">Сумма для оплаты</param>
        /// <param name="waiterName">Имя официанта, которому проводится оплата</param>
        public static void PayOrderByWaiter(IOrdersByWaiterView ordersByWaiterView, int slot, int sum, string waiterName = null)
        {
            // Without waiterName no slot group is clicked. With it, Single requires exactly one
            // group for that waiter and throws otherwise.
            if (waiterName != null)
            {
                ordersByWaiterView.lstSlotGroups.Click(ordersByWaiterView.lstSlotGroups.Items.Single
            (w => w.WaiterName == waiterName));
            }
            ordersByWaiterView.btnPayOrderOnWaiter.Click();
            // slot is used directly as an index into lstSlots.Items.
            ordersByWaiterView.lstSlots.Click(ordersByWaiterView.lstSlots.Items[slot]);
            var preliminaryPaymentView = TestContext.ViewManager.WaitForNavigate<IPreliminaryPaymentsPopup>();
            // Zero stands for the exact sum; any other sum is entered.
            if (sum == 0)
            {
                preliminaryPaymentView.btnExactSum.Click();
            }
            else
            {
                preliminaryPaymentView.numSum.SetValue(sum);
            }
            preliminaryPaymentView.btnAddPrepay.Click();
            // GetCurrentView is used instead of a wait, so the access-denied popup is handled only
            // if it is already current after adding the prepayment; a null result skips it.
            var messageView = TestContext.ViewManager.GetCurrentView<IMessagePopup>();
            if (messageView != null)
            {
                // The middle button is pressed before the message is read, using the same popup
                // object.
                messageView.btnMiddle.Click();
                Assert.AreEqual(messageView.Model.Message,
                    "У Вас нет доступа к чужим заказам. Дистанционная оплата невозможна.",
                    "Проверка сообщения после попытки оплаты на официанта чужого заказа");

            }
            // Every path ends by waiting for the orders-by-waiter view to become current again.
            TestContext.ViewManager.WaitForNavigate<IOrdersByWaiterView>();                                        
        }
    }
}
