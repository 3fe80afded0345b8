/*
 * Puts the MultiFR payment steps on order edit and payment views, forwarding each call to
 * MultiFrOperations after a null check on the receiver. PayOrderFastMultiFr and
 * PayOrderFixedSumMFR come in pairs, one for IOrderEditView and one for IPaymentView. A test can
 * therefore pay from the order screen or after it has already opened the payment screen, and the
 * compiler picks the overload from the receiver's static type. GoToPaymentViewMultiFR returns the
 * IPaymentView that the second form of each pair accepts.
 */
using System;
using System.Diagnostics;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.MultiFrCommon;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.MultiFr
{
    public static class OperationBindingsExtensions
    {
        /// <summary>
        /// frName is required and passed on as given. sum only defaults to 0 here; whether it
        /// matters when setSum is true or false is decided inside MultiFrOperations.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddPrepaymentMultiFR(this IOrderEditView orderEditView, PaymentType paymentType, string frName,
            string paymentName = null, User prepaymentConfirm = null, bool setSum = true, decimal sum = 0)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            MultiFrOperations.AddPrepaymentMultiFR(orderEditView, paymentType, frName, paymentName, prepaymentConfirm,
                setSum, sum);
        }

        [DebuggerStepThrough]
        public static IPaymentView GoToPaymentViewMultiFR(this IOrderEditView orderEditView, bool printPrecheque = false, bool splitFR = false)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            return MultiFrOperations.GoToPaymentViewMultiFR(orderEditView, printPrecheque, splitFR);
        }

        /// <summary>
        /// orderNumber and itemsCount default to 0 and are forwarded without checks, so a test that
        /// omits them passes zeros on.
        /// </summary>
        [DebuggerStepThrough]
        public static void PayOrderFastMultiFr(this IOrderEditView currentView, bool printPrecheque = false, decimal sum = 0,
            int orderNumber = 0, int itemsCount = 0, bool splitOrder = false)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            MultiFrOperations.PayOrderFastMultiFr(currentView, printPrecheque, sum, orderNumber, itemsCount, splitOrder);
        }

        /// <summary>
        /// Has the same parameters and defaults as the IOrderEditView overload, so switching a test
        /// between the two needs only a different receiver.
        /// </summary>
        [DebuggerStepThrough]
        public static void PayOrderFastMultiFr(this IPaymentView currentView, bool printPrecheque = false, decimal sum = 0,
            int orderNumber = 0, int itemsCount = 0, bool splitOrder = false)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            MultiFrOperations.PayOrderFastMultiFr(currentView, printPrecheque, sum, orderNumber, itemsCount, splitOrder);
        }

        [DebuggerStepThrough]
        public static void PayOrderFixedSumMFR(this IOrderEditView currentView, bool printPrecheque = false, bool splitOrder = false)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            MultiFrOperations.PayOrderFixedSumMFR(currentView, printPrecheque, splitOrder);
        }
        [DebuggerStepThrough]
        public static void PayOrderFixedSumMFR(this IPaymentView currentView, bool printPrecheque = false, bool splitOrder = false)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            MultiFrOperations.PayOrderFixedSumMFR(currentView, printPrecheque, splitOrder);
        }
    }
}
