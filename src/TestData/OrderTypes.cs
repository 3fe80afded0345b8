/*
 * Four order types named by their Russian titles, collected into a list by
 * TestDataHelper.Enumerate.
 */
using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;

using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class OrderTypes
    {
        public static readonly OrderType DeliverySelfService = new OrderType("Доставка самовывоз");
        public static readonly OrderType DeliveryCourier = new OrderType("Доставка курьером");
        public static readonly OrderType SimpleOrder = new OrderType("Обычный заказ");
        public static readonly OrderType PreferentialVat = new OrderType("Льготный НДС");

        /// <summary>
        /// Stays after the four fields, which static initializers assign first.
        /// </summary>
        public static readonly IList<OrderType> OrderTypesValues = TestDataHelper.Enumerate<OrderType>(typeof(OrderTypes));
    }
}
