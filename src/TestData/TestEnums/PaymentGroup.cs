using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums
{
    /// <summary>
    /// A payment group and the names of the payment types under it.
    /// </summary>
    public sealed class PaymentGroup
    {
        public string Name { get; }
        public List<string> PaymentTypeNames { get; }

        public PaymentGroup(string groupName, List<string> paymentTypeNames)
        {
            Name = groupName;
            PaymentTypeNames = paymentTypeNames;
        }
    }
}
