namespace Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums
{
    /// <summary>
    /// A deposit type, by its display name.
    /// </summary>
    public sealed class DepositType
    {
        public string Name { get; }

        public DepositType(string depositTypeName)
        {
            Name = depositTypeName;
        }
    }
}
