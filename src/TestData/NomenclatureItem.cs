using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// A menu item: its name, catalogue price, article code and number, and optionally the modifier
    /// groups and items linked to it, an alternative price and its size names.
    /// </summary>
    public sealed class NomenclatureItem
    {
        public string Name { get; }
        public decimal Price { get; }
        public string Code { get; }
        public int Number { get; }
        public List<NomenclatureModifiersGroup> ModifiersGroups { get; }
        public NomenclatureItem[] Modifiers { get; }
        public decimal? AlternativePrice { get; }
        public string[] Sizes { get; }
        /// <summary>
        /// The fifth positional value that only a few items pass; see NomenclatureItems.
        /// </summary>
        public decimal? FifthValue { get; }

        public NomenclatureItem(string name, decimal price, string code, int number,
            List<NomenclatureModifiersGroup> modifiersGroups = null, NomenclatureItem[] modifiers = null,
            decimal? alternativePrice = null, string[] sizes = null)
        {
            Name = name;
            Price = price;
            Code = code;
            Number = number;
            ModifiersGroups = modifiersGroups;
            Modifiers = modifiers;
            AlternativePrice = alternativePrice;
            Sizes = sizes;
        }

        public NomenclatureItem(string name, decimal price, string code, int number, NomenclatureItem[] modifiers)
            : this(name, price, code, number, null, modifiers)
        {
        }

        public NomenclatureItem(string name, decimal price, string code, int number, decimal fifthValue)
            : this(name, price, code, number)
        {
            FifthValue = fifthValue;
        }
    }
}
