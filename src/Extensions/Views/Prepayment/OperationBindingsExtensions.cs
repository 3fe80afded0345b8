/*
 * Adds prepayment steps to the order edit view: AddPrepayment and DeletePrepayment each check that
 * the view is not null and forward to PrepaymentOperations.
 */
using System;
using System.Diagnostics;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Prepayment
{
    public static class OperationBindingsExtensions
    {
        /// <summary>
        /// Only paymentType is required. The fourteen optional arguments keep their defaults, such
        /// as setSum true and sum 0, and are forwarded in order. reducePrepaySum and
        /// doNotReducePrepaySum therefore both arrive false unless a test sets one.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddPrepayment(this IOrderEditView orderEditView, PaymentType paymentType, string paymentName = null,
            User prepaymentConfirm = null, bool deletePreviousPrepay = false, bool setSum = true, decimal sum = 0, bool printCheque = false,
            bool incompatiblePrepaymentType = false, bool incompatibleDiscount = false, string discountName = null, string customerName = null, string contractorCard = null, int voucherAmount = 0,
            bool reducePrepaySum = false, bool doNotReducePrepaySum = false)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            PrepaymentOperations.AddPrepayment(orderEditView, paymentType, paymentName, prepaymentConfirm, deletePreviousPrepay, setSum,
                sum, printCheque, incompatiblePrepaymentType, incompatibleDiscount, discountName, customerName, contractorCard, voucherAmount,
                reducePrepaySum, doNotReducePrepaySum);
        }

        /// <summary>
        /// Both flags default to false and are forwarded unchanged, and nothing is returned.
        /// </summary>
        [DebuggerStepThrough]
        public static void DeletePrepayment(this IOrderEditView currentView, bool closeNonFiscalMessage = false, bool closePopup = false)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            PrepaymentOperations.DeletePrepayment(currentView, closeNonFiscalMessage, closePopup);
        }
    }
}
