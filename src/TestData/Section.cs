namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// A restaurant section and the range of its table numbers, both bounds inclusive.
    /// </summary>
    public sealed class Section
    {
        public string Name { get; }
        public int TableMin { get; }
        public int TableMax { get; }

        public Section(string name, int tableMin, int tableMax)
        {
            Name = name;
            TableMin = tableMin;
            TableMax = tableMax;
        }
    }
}
