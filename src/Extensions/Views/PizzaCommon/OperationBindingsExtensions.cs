/*
 * Adds pizza steps to order edit views and to any IView, forwarding each call to
 * PizzaCommonOperations after rejecting a null receiver. AddPizza returns the decimal that
 * PizzaCommonOperations.AddPizza produces.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.PizzaCommon;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.PizzaCommon
{
    public static class OperationBindingsExtensions
    {
        /// <summary>
        /// size and secondPizza default to null. All seven arguments after the receiver go through
        /// in declared order with no checks here.
        /// </summary>
        [DebuggerStepThrough]
        public static decimal AddPizza(this IOrderEditView orderEditView, NomenclatureItem pizza, string size = null,
            bool noCheckSum = false, bool print = false,
            bool precheque = false, bool split = false, NomenclatureItem secondPizza = null)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            return PizzaCommonOperations.AddPizza(orderEditView, pizza, size, noCheckSum, print,
                precheque, split, secondPizza);
        }

        /// <summary>
        /// Because the receiver is IView, this can be called on any view typed as that interface.
        /// The modifiers dictionary is handed over as given, null included.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddPizzaCommonModifiers(this IView currentView, Dictionary<NomenclatureItem, NomenclatureModifiersGroup> modifiers,
            bool print = false)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            PizzaCommonOperations.AddPizzaCommonModifiers(currentView, modifiers, print);
        }
    }
}
