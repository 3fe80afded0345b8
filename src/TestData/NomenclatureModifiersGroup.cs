using System;
using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// A modifier group. Its items are declared after it (see NomenclatureItems), so their list
    /// is built when it is first read.
    /// </summary>
    public sealed class NomenclatureModifiersGroup
    {
        public string Name { get; }
        public string Code { get; }
        public int Number { get; }
        private readonly Lazy<List<NomenclatureItem>> items;
        public List<NomenclatureItem> Items => items.Value;

        public NomenclatureModifiersGroup(string name, string code, int number, Func<List<NomenclatureItem>> items)
        {
            Name = name;
            Code = code;
            Number = number;
            this.items = new Lazy<List<NomenclatureItem>>(items);
        }
    }
}
