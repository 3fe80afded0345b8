/*
 * Exposes payment steps as extension methods on these views: order edit, fast-food order edit,
 * payment, change popup, orders-by-waiter, current closed orders and additional operations. Each
 * method throws ArgumentNullException when its receiver is null. Otherwise it passes every
 * argument unchanged to the same-named method on PaymentOperations, returning its result where
 * there is one. Overloads of PayOrderFast, PayOrderFixedSum and StornoOrder differ only in
 * receiver type, so a test can call them from whichever screen it holds. The overload is chosen at
 * compile time from the receiver's declared type. GoToPaymentView and PayInOut return the view a
 * test continues with.
 */
using System;
using System.Diagnostics;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment
{
    public static class OperationBindingsExtensions
    {
        /// <summary>
        /// The three independent bool switches all default to false. The wrapper does not check
        /// combinations such as deleteAllPayments together with keepAllPayments and leaves them to
        /// PaymentOperations.
        /// </summary>
        [DebuggerStepThrough]
        public static void DeleteAddedPayments(this IPaymentView paymentView, bool deleteAllPayments = false, bool keepAllPayments = false,
            bool deleteUncombinablePayment = false)
        {
            if (paymentView == null)
            {
                throw new ArgumentNullException(nameof(paymentView));
            }

            PaymentOperations.DeleteAddedPayments(paymentView, deleteAllPayments, keepAllPayments, deleteUncombinablePayment);
        }

        [DebuggerStepThrough]
        public static void DeletePaymentItem(this IPaymentView paymentView, string paymentItemName, bool isFiscal = false)
        {
            if (paymentView == null)
            {
                throw new ArgumentNullException(nameof(paymentView));
            }

            PaymentOperations.DeletePaymentItem(paymentView, paymentItemName, isFiscal);
        }

        /// <summary>
        /// Takes the change popup itself rather than the payment view, so a test must already hold
        /// an IChangeViewPopup reference from an earlier step.
        /// </summary>
        [DebuggerStepThrough]
        public static void GetChange(this IChangeViewPopup changeView, decimal changeSum)
        {
            if (changeView == null)
            {
                throw new ArgumentNullException(nameof(changeView));
            }

            PaymentOperations.GetChange(changeView, changeSum);
        }

        [DebuggerStepThrough]
        public static IPaymentView GoToPaymentView(this IOrderEditView orderEditView, bool printPrecheque = false)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            return PaymentOperations.GoToPaymentView(orderEditView, printPrecheque);
        }

        /// <summary>
        /// sum is an int here, while the other payment methods take decimal. It is forwarded with
        /// the user to PaymentOperations.PayInOut, whose IAdditionalOperationsView result is
        /// returned for chaining.
        /// </summary>
        [DebuggerStepThrough]
        public static IAdditionalOperationsView PayInOut(this IAdditionalOperationsView additionalView, string paymentItemName, string comment, int sum, User user)
        {
            if (additionalView == null)
            {
                throw new ArgumentNullException(nameof(additionalView));
            }

            return PaymentOperations.PayInOut(additionalView, paymentItemName, comment, sum, user);
        }

        /// <summary>
        /// setSum has no default, so every caller must state it. condition is a nullable
        /// PaymentConditions that stays null unless given.
        /// </summary>
        [DebuggerStepThrough]
        public static void PayOrder(this IPaymentView paymentView, bool setSum, decimal sum = 0, bool payOrder = true, PaymentConditions? condition = null,
            string paymentName = null, string discountType = null, bool paymentTypeWithDiscount = false)
        {
            if (paymentView == null)
            {
                throw new ArgumentNullException(nameof(paymentView));
            }

            PaymentOperations.PayOrder(paymentView, setSum, sum, payOrder, condition,
                paymentName, discountType, paymentTypeWithDiscount);
        }

        /// <summary>
        /// slot and sum are ints without defaults, and waiterName is forwarded as null when
        /// omitted.
        /// </summary>
        [DebuggerStepThrough]
        public static void PayOrderByWaiter(this IOrdersByWaiterView ordersByWaiterView, int slot, int sum, string waiterName = null)
        {
            if (ordersByWaiterView == null)
            {
                throw new ArgumentNullException(nameof(ordersByWaiterView));
            }
            PaymentOperations.PayOrderByWaiter(ordersByWaiterView, slot, sum, waiterName);
        }

        /// <summary>
        /// PayOrderFast has three overloads with the same parameters and defaults. For example,
        /// orderEditView.PayOrderFast(sum: 100) binds here and forwards printPrecheque false, sum
        /// 100, orderNumber 0 and itemsCount 0.
        /// </summary>
        [DebuggerStepThrough]
        public static void PayOrderFast(this IOrderEditView currentView, bool printPrecheque = false, decimal sum = 0,
            int orderNumber = 0, int itemsCount = 0)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            PaymentOperations.PayOrderFast(currentView, printPrecheque, sum, orderNumber, itemsCount);
        }

        [DebuggerStepThrough]
        public static void PayOrderFast(this IOrderEditFFView currentView, bool printPrecheque = false, decimal sum = 0, int orderNumber = 0,
            int itemsCount = 0)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            PaymentOperations.PayOrderFast(currentView, printPrecheque, sum, orderNumber, itemsCount);
        }

        [DebuggerStepThrough]
        public static void PayOrderFast(this IPaymentView currentView, bool printPrecheque = false, decimal sum = 0, int orderNumber = 0, int itemsCount = 0)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            PaymentOperations.PayOrderFast(currentView, printPrecheque, sum, orderNumber, itemsCount);
        }

        /// <summary>
        /// Each of the three PayOrderFixedSum overloads takes only printPrecheque, which defaults
        /// to false.
        /// </summary>
        [DebuggerStepThrough]
        public static void PayOrderFixedSum(this IOrderEditView currentView, bool printPrecheque = false)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            PaymentOperations.PayOrderFixedSum(currentView, printPrecheque);
        }

        [DebuggerStepThrough]
        public static void PayOrderFixedSum(this IOrderEditFFView currentView, bool printPrecheque = false)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            PaymentOperations.PayOrderFixedSum(currentView, printPrecheque);
        }

        [DebuggerStepThrough]
        public static void PayOrderFixedSum(this IPaymentView currentView, bool printPrecheque = false)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            PaymentOperations.PayOrderFixedSum(currentView, printPrecheque);
        }

        /// <summary>
        /// PayOrderWithChange and PayOrderWithNonZeroChange take no arguments beyond the payment
        /// view, so everything else is decided inside PaymentOperations.
        /// </summary>
        [DebuggerStepThrough]
        public static void PayOrderWithChange(this IPaymentView paymentView)
        {
            if (paymentView == null)
            {
                throw new ArgumentNullException(nameof(paymentView));
            }

            PaymentOperations.PayOrderWithChange(paymentView);
        }

        [DebuggerStepThrough]
        public static void PayOrderWithNonZeroChange(this IPaymentView paymentView)
        {
            if (paymentView == null)
            {
                throw new ArgumentNullException(nameof(paymentView));
            }

            PaymentOperations.PayOrderWithNonZeroChange(paymentView);
        }

        /// <summary>
        /// paymentType is the only required argument after the receiver. The nine optional ones
        /// default to null, 0 or false, and all ten are forwarded in declaration order.
        /// </summary>
        [DebuggerStepThrough]
        public static void SelectPaymentType(this IPaymentView paymentView, PaymentType paymentType, string paymentName = null,
            string transactionType = null, string customerName = null, string contractorCard = null, int voucherAmount = 0,
            bool commentIsRequired = false, string commentText = null, bool confirmationIsRequired = false, string cardNumber = null)
        {
            if (paymentView == null)
            {
                throw new ArgumentNullException(nameof(paymentView));
            }

            PaymentOperations.SelectPaymentType(paymentView, paymentType, paymentName, transactionType, customerName, contractorCard, voucherAmount,
                commentIsRequired, commentText, confirmationIsRequired, cardNumber);
        }

        /// <summary>
        /// Omitting sum forwards 0, and this wrapper does not treat 0 differently from any other
        /// amount.
        /// </summary>
        [DebuggerStepThrough]
        public static void SetPaymentSum(this IPaymentView paymentView, decimal sum = 0)
        {
            if (paymentView == null)
            {
                throw new ArgumentNullException(nameof(paymentView));
            }

            PaymentOperations.SetPaymentSum(paymentView, sum);
        }

        /// <summary>
        /// StornoOrder exists for the current closed orders view and the additional operations view
        /// with identical parameters, and orderNumber is required in both.
        /// </summary>
        [DebuggerStepThrough]
        public static void StornoOrder(this ICurrentClosedOrdersView view, int orderNumber, bool fromClosedOrdersScreen = false)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            PaymentOperations.StornoOrder(view, orderNumber, fromClosedOrdersScreen);
        }

        [DebuggerStepThrough]
        public static void StornoOrder(this IAdditionalOperationsView view, int orderNumber, bool fromClosedOrdersScreen = false)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            PaymentOperations.StornoOrder(view, orderNumber, fromClosedOrdersScreen);
        }
    }
}
