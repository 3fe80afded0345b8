namespace Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums
{
    /// <summary>
    /// A taxation system, by its display name.
    /// </summary>
    public sealed class TaxationSystem
    {
        public string Name { get; }

        public TaxationSystem(string name)
        {
            Name = name;
        }
    }
}
