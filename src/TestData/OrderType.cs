namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// An order type, by its display name.
    /// </summary>
    public sealed class OrderType
    {
        public string Name { get; }

        public OrderType(string name)
        {
            Name = name;
        }
    }
}
