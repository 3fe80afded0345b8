namespace Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums
{
    /// <summary>
    /// A delivery city, by its display name.
    /// </summary>
    public sealed class City
    {
        public string Name { get; }

        public City(string name)
        {
            Name = name;
        }
    }
}
