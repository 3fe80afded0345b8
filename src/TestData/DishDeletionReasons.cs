using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;

using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// Reasons offered when a dish is deleted from an order. The names must match the front's list
    /// text exactly.
    /// </summary>
    public static class DishDeletionReasons
    {
        public static readonly DishDeletionReason WithWrittingOff = new DishDeletionReason(
            dishDeletionReasonName: "Со списанием");

        public static readonly DishDeletionReason WithoutWrittingOff = new DishDeletionReason(
            dishDeletionReasonName: "Без списания");

        public static readonly DishDeletionReason RestorauntPaying = new DishDeletionReason(
            dishDeletionReasonName: "Списание за счет заведения");

        public static readonly DishDeletionReason OrderWaiterPaying = new DishDeletionReason(
            dishDeletionReasonName: "Списание за счет сотрудника, открывшего заказ");

        /// <summary>
        /// The trailing dots are part of the displayed name.
        /// </summary>
        public static readonly DishDeletionReason AnotherWaiterPaying = new DishDeletionReason(
            dishDeletionReasonName: "Списание за счет другого сотрудника...");

        /// <summary>
        /// Enumerated from this class's type, like the other preset lists.
        /// </summary>
        public static readonly IList<DishDeletionReason> DishDeletionReasonsValues = TestDataHelper.Enumerate<DishDeletionReason>(typeof(DishDeletionReasons));
    }
}
