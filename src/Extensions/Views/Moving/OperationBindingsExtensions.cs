/*
 * Adds moving steps to the order edit view: changing the waiter and moving dishes or the whole
 * order to other orders, waiters or tables. Every method checks only its receiver for null. It
 * passes all other arguments unchanged to MovingOperations, including nulls and default slot or
 * flag values, so all behaviour for those values lives there. Methods that return a view let the
 * test continue on the screen that MovingOperations hands back. That is an order edit view or the
 * orders-by-waiter view, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Moving
{
    public static class OperationBindingsExtensions
    {
        /// <summary>
        /// Returns nothing, so a caller continues with the orderEditView reference it already
        /// holds.
        /// </summary>
        [DebuggerStepThrough]
        public static void ChangeOrderWaiter(this IOrderEditView orderEditView, User waiter, User confirmingUser = null)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            MovingOperations.ChangeOrderWaiter(orderEditView, waiter, confirmingUser);
        }

        [DebuggerStepThrough]
        public static IOrderEditView MoveDishesToExistingOrderOfSameWaiter(this IOrderEditView orderEditView, IReadOnlyCollection<IOrderItemModel> items,
            User confirmationUser = null, int slot = 0)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            return MovingOperations.MoveDishesToExistingOrderOfSameWaiter(orderEditView, items, confirmationUser, slot);
        }

        /// <summary>
        /// Unlike the other move methods, this one returns an IOrdersByWaiterView. A chained call
        /// after it must be one defined for that view, such as PayOrderByWaiter in the Payment
        /// extensions.
        /// </summary>
        [DebuggerStepThrough]
        public static IOrdersByWaiterView MoveDishesToNewOrderOfOtherWaiter(this IOrderEditView orderEditView, IReadOnlyCollection<IOrderItemModel> items,
            User waiter = null, User confirmationUser = null)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            return MovingOperations.MoveDishesToNewOrderOfOtherWaiter(orderEditView, items, waiter, confirmationUser);
        }

        /// <summary>
        /// All eight arguments go through in their declared order. tables is an int passed straight
        /// on with no range check here, and section stays null when omitted.
        /// </summary>
        [DebuggerStepThrough]
        public static IOrderEditView MoveDishesToOtherOrderOfSameWaiter(this IOrderEditView orderEditView, IReadOnlyCollection<IOrderItemModel> items, int tables,
            int slot, Section section = null, User confirmationUser = null, bool timePayStop = false, bool isDishPrinted = false)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            return MovingOperations.MoveDishesToOtherOrderOfSameWaiter(orderEditView, items, tables, slot,
                section, confirmationUser, timePayStop, isDishPrinted);
        }

        [DebuggerStepThrough]
        public static void MoveOrderItemsToAnotherOrderOfSameWaiter(this IOrderEditView orderEditView, IReadOnlyCollection<IOrderItemModel> items,
            User movingConfirm = null)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            MovingOperations.MoveOrderItemsToAnotherOrderOfSameWaiter(orderEditView, items, movingConfirm);
        }

        /// <summary>
        /// Returns nothing. Its three bool switches default to false and reach
        /// MovingOperations.TransferOrder unchanged.
        /// </summary>
        [DebuggerStepThrough]
        public static void TransferOrder(this IOrderEditView orderEditView, int table, Section section = null, User confirmationUser = null,
            bool timePayStop = false, bool cancelReserve = false, bool ignoreReserve = false)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            MovingOperations.TransferOrder(orderEditView, table, section, confirmationUser, timePayStop, cancelReserve, ignoreReserve);
        }
    }
}
