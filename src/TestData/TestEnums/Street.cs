namespace Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums
{
    /// <summary>
    /// A delivery street and the city it belongs to.
    /// </summary>
    public sealed class Street
    {
        public string Name { get; }
        public City City { get; }

        public Street(string name, City city)
        {
            Name = name;
            City = city;
        }
    }
}
