namespace Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums
{
    /// <summary>
    /// A discount card, by its number.
    /// </summary>
    public sealed class Card
    {
        public string Number { get; }

        public Card(string number)
        {
            Number = number;
        }
    }
}
