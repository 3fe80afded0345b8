/*
 * Gives order edit views and the additional operations view fluent methods for fast-food test
 * steps. Each method rejects a null receiver and then hands its arguments unchanged to the
 * matching static method in CommonOperations or FastFoodOperations. The returned views let a test
 * chain calls, for example CreateFastFoodOrder followed by AddProducts on the view it returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.FastFood;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.FastFood
{
    public static class OperationBindingsExtensions
    {
        /// <summary>
        /// DebuggerStepThrough makes the debugger step over this wrapper into the operation it
        /// calls. The default comment of "1" is forwarded as it is.
        /// </summary>
        [DebuggerStepThrough]
        public static void EditProductComment(this IOrderEditView orderEditView, int orderItem, string comment = "1")
        {
            // Extension methods can be called on a null reference, so the receiver is checked here
            // to fail with its parameter name before anything is delegated.
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            CommonOperations.EditProductComment(orderEditView, orderItem, comment);
        }

        /// <summary>
        /// Returns the decimal from FastFoodOperations.AddProducts.
        /// </summary>
        [DebuggerStepThrough]
        public static decimal AddProducts(this IOrderEditFFView orderEditFfView, IEnumerable<NomenclatureItem> products,
            string size = null, bool checkSum = true)
        {
            if (orderEditFfView == null)
            {
                throw new ArgumentNullException(nameof(orderEditFfView));
            }

            return FastFoodOperations.AddProducts(orderEditFfView, products, size, checkSum);
        }

        [DebuggerStepThrough]
        public static IOrderEditFFView CreateFastFoodOrder(this IAdditionalOperationsView additionalOperationsView)
        {
            if (additionalOperationsView == null)
            {
                throw new ArgumentNullException(nameof(additionalOperationsView));
            }

            return FastFoodOperations.CreateFastFoodOrder(additionalOperationsView);
        }
    }
}
