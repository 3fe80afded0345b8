using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// A modifier group. Its items may still be null when the group is built (see
    /// NomenclatureItems), so they are only kept here, never read.
    /// </summary>
    public sealed class NomenclatureModifiersGroup
    {
        public string Name { get; }
        public string Code { get; }
        public int Number { get; }
        public List<NomenclatureItem> Items { get; }

        public NomenclatureModifiersGroup(string name, string code, int number, List<NomenclatureItem> items)
        {
            Name = name;
            Code = code;
            Number = number;
            Items = items;
        }
    }
}
