/*
 * Two taxation systems, general and simplified income, named by their Russian titles, with a list
 * built by TestDataHelper.Enumerate.
 */
using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;

using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class TaxationSystems
    {
        public static readonly TaxationSystem Common = new TaxationSystem("Общая");
        public static readonly TaxationSystem SimplifiedIncome = new TaxationSystem("Упрощенный доход");

        public static readonly IList<TaxationSystem> TaxationSystemsValues = TestDataHelper.Enumerate<TaxationSystem>(typeof(TaxationSystems));
    }
}
