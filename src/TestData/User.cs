/*
 * Immutable holder for a user's name, card and PIN strings. The constructor sets them once,
 * read-only properties expose them, and no value is checked.
 */
namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public sealed class User
    {
        private readonly string name;
        private readonly string card;
        private readonly string pin;

        public string Name => name;
        public string Card => card;
        public string Pin => pin;
        public User(string name, string card, string pin)
        {
            this.name = name;
            this.card = card;
            this.pin = pin;
        }
    }
}
