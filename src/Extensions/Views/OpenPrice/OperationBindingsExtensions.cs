/*
 * Adds open-price steps to the order edit view and the open-price edit popup, each forwarding to
 * OpenPriceOperations once the receiver is known not to be null. AddOpenPriceProduct returns the
 * IOpenPriceEditPopup that the second EditOpenPrice overload accepts. Both EditOpenPrice overloads
 * return an IOrderEditView, so a test can chain add and edit and then carry on with the order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.OpenPrice
{
    public static class OperationBindingsExtensions
    {
        /// <summary>
        /// products and groupModifiers default to null and weight to 0. These are forwarded
        /// unchanged, with no empty-list substitution here.
        /// </summary>
        [DebuggerStepThrough]
        public static IOpenPriceEditPopup AddOpenPriceProduct(this IOrderEditView orderEditView, List<NomenclatureItem> products = null, List<NomenclatureItem> groupModifiers = null,
            decimal weight = 0, bool noCheckSum = false)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            return OpenPriceOperations.AddOpenPriceProduct(orderEditView, products, groupModifiers, weight, noCheckSum);
        }

        [DebuggerStepThrough]
        public static void ChangeOpenPriceDishCommentOnVirtualKeyboard(this IOrderEditView orderEditView, string comment)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            OpenPriceOperations.ChangeOpenPriceDishCommentOnVirtualKeyboard(orderEditView, comment);
        }

        /// <summary>
        /// Editing from the order view and from the popup share the same defaults, so an openPrice
        /// of 0 and a null comment reach OpenPriceOperations in both cases.
        /// </summary>
        [DebuggerStepThrough]
        public static IOrderEditView EditOpenPrice(this IOrderEditView view, decimal openPrice = 0, string comment = null, bool deleteComment = false,
            bool cancelOpenPrice = false)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            return OpenPriceOperations.EditOpenPrice(view, openPrice, comment, deleteComment, cancelOpenPrice);
        }

        [DebuggerStepThrough]
        public static IOrderEditView EditOpenPrice(this IOpenPriceEditPopup view, decimal openPrice = 0, string comment = null, bool deleteComment = false,
            bool cancelOpenPrice = false)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            return OpenPriceOperations.EditOpenPrice(view, openPrice, comment, deleteComment, cancelOpenPrice);
        }
    }
}
