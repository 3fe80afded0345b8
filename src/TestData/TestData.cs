/*
 * A shared list of punctuation strings. The last entry is two single quotes, not one double quote.
 */
using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class TestData
    {
        public static readonly List<string> Symbols = new List<string> { "$", "%", "^", "!", "@", "#", "&", "''" };
    }
}
