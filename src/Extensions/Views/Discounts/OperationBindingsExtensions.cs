/*
 * Extension methods let tests add discounts, increases, a flyer count and a card through four view
 * types. Each method rejects a null view and then passes every argument unchanged to the shared
 * discount operation.
 */
using Brarovo.Front.Automation.Interfaces.Views;
using RestaurantCommon = Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Discounts
{
    /// <summary>
    /// The four overloads differ only in the extended view type.
    /// </summary>
    public static class OperationBindingsExtensions
    {
        /// <summary>
        /// DebuggerStepThrough makes the debugger step over this wrapper. Defaults of null and -1
        /// are forwarded as-is, and their meaning is decided by the shared operation.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddDiscounts(this IOrderEditView view, IEnumerable<Discount> discounts = null, IEnumerable<Increase> increases = null, int countFlyer = -1, string card = null)
        {

            // An extension method can be invoked on a null reference, so this check fails early
            // with the parameter name.
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            RestaurantCommon.DiscountOperations.AddDiscounts(view, discounts, increases, countFlyer, card);
        }

        /// <summary>
        /// This is the same wrapper for the FF order edit view.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddDiscounts(this IOrderEditFFView view, IEnumerable<Discount> discounts = null, IEnumerable<Increase> increases = null, int countFlyer = -1, string card = null)
        {

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            RestaurantCommon.DiscountOperations.AddDiscounts(view, discounts, increases, countFlyer, card);
        }

        /// <summary>
        /// This is the same wrapper for the delivery edit view.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddDiscounts(this IDeliveryEditView view, IEnumerable<Discount> discounts = null, IEnumerable<Increase> increases = null, int countFlyer = -1, string card = null)
        {

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            RestaurantCommon.DiscountOperations.AddDiscounts(view, discounts, increases, countFlyer, card);
        }

        /// <summary>
        /// This is the same wrapper for the discounts popup.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddDiscounts(this IDiscountsPopup view, IEnumerable<Discount> discounts = null, IEnumerable<Increase> increases = null, int countFlyer = -1, string card = null)
        {

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            RestaurantCommon.DiscountOperations.AddDiscounts(view, discounts, increases, countFlyer, card);
        }
    }
}
