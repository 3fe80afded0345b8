/*
 * Test helpers that add or delete an order prepayment by driving the front-end UI. They open the
 * prepays popup from the order or payment screen and click through the chooser, message, customer
 * and voucher dialogs named by the flags. Card swipes for confirmations come from
 * SlideCardService. Each method ends by waiting for a visible change on the starting screen, so
 * the caller gets control back only after the UI has settled.
 */
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Exceptions;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Controls;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using System.Linq;

namespace Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon
{
    /// <summary>
    /// Stateless; each call works only on the views passed in and on the shared TestContext
    /// services.
    /// </summary>
    internal static class PrepaymentOperations
    {
        #region Public methods

        /// <summary>
        /// The optional flags must match the dialogs the app will actually show, because each flag
        /// waits for a specific popup; a flag with no matching popup, or a popup with no flag,
        /// leaves the wait hanging.
        /// </summary>
        public static void AddPrepayment(IOrderEditView orderEditView,
            PaymentType paymentType,
            string paymentName = null,
            User prepaymentConfirm = null,
            bool deletePreviousPrepay = false,
            bool setSum = true,
            decimal sum = 0,
            bool printCheque = false,
            bool incompatiblePrepaymentType = false,
            bool incompatibleDiscount = false,
            string discountName = null,
            string customerName = null,
            string contractorCard = null,
            int voucherAmount = 0,
            bool reducePrepaySum = false,
            bool doNotReducePrepaySum = false)
        {
            // Read before any clicks so the final wait can detect that the prepay total changed.
            var sumBefore = orderEditView.Model.PrepaysSum;
            orderEditView.btnPrepay.Click();
            var prepaysPopup = TestContext.ViewManager.WaitForNavigate<IPrepaysPopup>();

            if (deletePreviousPrepay)
            {
                prepaysPopup.btnDeletePrepay.Click();

                // An unnamed card swipe confirms the deletion. The app then returns to the order
                // screen, so the view is fetched again and the later wait reads the fresh one.
                TestContext.SlideCardService.Auth();
                orderEditView = TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
                orderEditView.btnPrepay.Click();
                prepaysPopup = TestContext.ViewManager.WaitForNavigate<IPrepaysPopup>();
            }

            if (paymentType == PaymentType.BankCard)
            {
                prepaysPopup.btnTypeBankCard.Click();

                var chooserPopup = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
                // Single throws unless exactly one chooser item has this name, so paymentName is
                // required for bank card and non-cash.
                chooserPopup.lstItems.Click(chooserPopup.lstItems.Items.Single(p => p.Name == paymentName));
            }
            else if (paymentType == PaymentType.NonCash)
            {
                prepaysPopup.btnTypeNonCash.Click();

                var chooserPopup = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
                chooserPopup.lstItems.Click(chooserPopup.lstItems.Items.Single(p => p.Name == paymentName));
            }
            else if (paymentType == PaymentType.Cash)
            {
                // Cash waits for its button to become visible before clicking; a payment name is
                // optional and only opens the chooser when given.
                WaitHelper.WaitForState(
                    () =>prepaysPopup.btnTypeCash.IsVisible,
                    "Доступна кнопка Оплата наличными [на экране кассы]","AddPrepayment");
                prepaysPopup.btnTypeCash.Click();

                if (paymentName != null)
                {
                    var chooserPopup = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
                    chooserPopup.lstItems.Click(chooserPopup.lstItems.Items.Single(p => p.Name == paymentName));
                }
            }

            if (setSum)
            {
                // A sum of 0 means "use the exact-sum button" rather than typing 0; for example,
                // sum 150 is typed as "150".
                if (sum == 0)
                    prepaysPopup.btnExactSum.Click();
                else
                    prepaysPopup.numSum.SetValueSafe(sum.ToString());
            }

            if (printCheque)
            {
                prepaysPopup.btnCheque.Click();
            }

            prepaysPopup.btnAddPrepay.Click();

            // Dialog branches below run in a fixed order (type warning, discount warning, customer
            // or card, voucher, reduce prompt, confirmation swipe), which must follow the order
            // the app raises them.
            if (incompatiblePrepaymentType)
            {
                var messagePopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                var expectedMessage = "В заказе есть блюда, которые запрещено оплачивать типом оплаты «" + paymentName + "»";
                Assert.That(messagePopup.Model.Message, Does.Contain(expectedMessage),
                    "Проверка сообщения о том, что в заказе есть блюда, которые запрещено оплачивать определенным типом оплаты");
                messagePopup.btnYes.Click();
            }

            if (incompatibleDiscount)
            {
                var messagePopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                var expectedMessage = "Тип оплаты «" + paymentName + "» и тип скидки «" + discountName + "» несовместимы.";
                Assert.That(messagePopup.Model.Message, Does.Contain(expectedMessage),
                    "Проверка сообщения о том, что тип оплаты и тип скидки несовместимы.");
                messagePopup.btnOK.Click();
                // After an incompatible-discount warning the prepay is not applied and the popup
                // is closed, so PrepaysSum stays unchanged and there is no change to wait for.
                prepaysPopup.btnClose.Click();
                // Returning here skips the final wait and every later dialog flag.
                return;
            }

            // With a customer name, the selection popup is accepted and contractorCard, if given,
            // is swiped afterwards below. Without a name, the card is swiped here and cleared so
            // the second swipe is skipped. Either way a given card is swiped exactly once.
            if (customerName != null)
            {
                var customerSelectionPopup = TestContext.ViewManager.WaitForNavigate<IStringSearchUserSelectionPopup>();
                customerSelectionPopup.btnOk.Click();
            }
            else if (contractorCard != null)
            {
                TestContext.SlideCardService.Auth(contractorCard);
                contractorCard = null;
            }

            if (contractorCard != null)
            {
                TestContext.SlideCardService.Auth(contractorCard);
            }

            if (voucherAmount != 0)
            {
                var voucherPaymentPopup = TestContext.ViewManager.WaitForNavigate<IVoucherPaymentPopup>();
                voucherPaymentPopup.numVoucherCount.SetValue(voucherAmount);
                voucherPaymentPopup.btnOk.Click();
            }

            // reducePrepaySum answers Yes and doNotReducePrepaySum answers No to the same kind of
            // message popup; setting both expects two popups in a row.
            if (reducePrepaySum)
            {
                var messagePopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                messagePopup.btnYes.Click();
            }

            if (doNotReducePrepaySum)
            {
                var messagePopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                messagePopup.btnNo.Click();
            }

            if (prepaymentConfirm != null)
            {
                TestContext.SlideCardService.Auth(prepaymentConfirm.Card);
            }

            // Completes only when the total differs from the value read at the start, so a
            // replacement prepay of the same amount produces no detectable change.
            WaitHelper.WaitForState(() => orderEditView.Model.PrepaysSum != sumBefore, "Waiting apply prepayment","AddPrepayment");
        }

        /// <summary>
        /// Only an order edit view or a payment view is accepted; any other view throws before
        /// anything is clicked.
        /// </summary>
        public static void DeletePrepayment(IView currentView, bool closeNonFiscalMessage = false, bool closePopup = false)
        {
            // Stays 0 for the payment view, which waits on the Pay button instead of the prepay
            // total.
            var sumBefore = 0m;
            IPrepaysPopup prepaysPopup;
            switch (currentView)
            {
                case IOrderEditView orderEditView:
                    sumBefore = orderEditView.Model.PrepaysSum;
                    orderEditView.btnPrepay.Click();
                    break;
                case IPaymentView paymentView:
                    paymentView.btnPrepay.Click();
                    break;
                default:
                    throw new UnexpectedViewException(currentView);
            }
           
            prepaysPopup = TestContext.ViewManager.WaitForNavigate<IPrepaysPopup>();
            prepaysPopup.btnDeletePrepay.Click();

            // The non-fiscal refund warning must be checked and dismissed before the confirming
            // card swipe.
            if (closeNonFiscalMessage)
            {
                var messagePopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                Assert.That(messagePopup.Model.Message, Does.Contain(Messages.DeleteNonFiscalPrepaymentMsg),
                    "Проверка сообщения о том, что возврат будет выполнен нефискально.");
                messagePopup.btnOK.Click();
            }

            // An unnamed card swipe confirms the deletion.
            TestContext.SlideCardService.Auth();
            if (closePopup)
            {
                prepaysPopup.btnClose.Click();
            }

            // The same view check repeats to pick the completion condition: the order screen waits
            // for its prepay total to change, and the payment screen waits for Pay to become
            // enabled.
            switch (currentView)
            {
                case IOrderEditView orderEditView:
                    WaitHelper.WaitForState(() => orderEditView.Model.PrepaysSum != sumBefore, 
                        "Сумма предоплаты в заказе не равна 0", "DeletePrepayment");
                    break;
                case IPaymentView paymentView:
                    WaitHelper.WaitForState(() => paymentView.btnPay.IsEnabled, 
                        "Доступна кнопка Оплатить [на экране кассы]", "DeletePrepayment");
                    break;
                default:
                    throw new UnexpectedViewException(currentView);
            }
        }

        #endregion
    }
}
