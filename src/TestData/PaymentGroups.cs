/*
 * Payment groups, each made of a group name and the payment type names it holds, plus a list built
 * by TestDataHelper.Enumerate over this type.
 */
using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;

using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class PaymentGroups
    {
        /// <summary>
        /// Besides plain cash, this group lists a write-off act type and a euro cash type, three
        /// names in all.
        /// </summary>
        public static readonly PaymentGroup CashPayments = new PaymentGroup(
            groupName: "Оплата наличными",
            paymentTypeNames: new List<string>
            {
                "Наличные",
                "Акт списания по типу места приготовления",
                "Наличные (€)"
            });

        /// <summary>
        /// Seven card payment names, the Latin ones in alphabetical order and the Cyrillic one
        /// last.
        /// </summary>
        public static readonly PaymentGroup BankCardPayments = new PaymentGroup(
            groupName: "Банковские карты",
            paymentTypeNames: new List<string>
            {
                "Diners",
                "Maestro",
                "Master Electron",
                "MasterCard",
                "Visa",
                "Visa Electron",
                "Золотая корона"
            });

        /// <summary>
        /// Two names, kept in this order.
        /// </summary>
        public static readonly PaymentGroup NonCash = new PaymentGroup(
            groupName: "Безналичный расчет",
            paymentTypeNames: new List<string>
            {
                "braratroCard фискальный",
                "Плас-тек как скидка"
            });

        public static readonly IList<PaymentGroup> PaymentGroupsValues = TestDataHelper.Enumerate<PaymentGroup>(typeof(PaymentGroups));
    }
}
