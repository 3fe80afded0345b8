/*
 * A single deposit type identified by its Russian name, and the list that TestDataHelper.Enumerate
 * builds over this type.
 */
using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;
using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class DepositTypes
    {
        public static readonly DepositType FiscalDeposite = new DepositType(
            depositTypeName: "Фискальное внесение");

        public static readonly IList<DepositType> DepositTypesValues = TestDataHelper.Enumerate<DepositType>(typeof(DepositTypes));
    }
}
