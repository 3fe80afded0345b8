/*
 * Street fixtures, each tied to a City from Cities, so building them initializes Cities first. A
 * list from TestDataHelper.Enumerate closes the class.
 */
using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;

using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class Streets
    {
        public static readonly Street LeninaMoscow = new Street(
            name: "Ленина",
            city: Cities.Moscow);

        public static readonly Street HerzenMoscow = new Street(
            name: "Герцена",
            city: Cities.Moscow);

        /// <summary>
        /// The name is exactly 60 characters, a repeated phrase cut off mid-word.
        /// </summary>
        public static readonly Street LongStreetNameMoscow = new Street(
            name: "Длинное название улицы Длинное название улицы Длинное назван",
            city: Cities.Moscow);

        public static readonly Street BolshayaKrasnayaKazan = new Street(
            name: "Большая Красная",
            city: Cities.Kazan);

        public static readonly IList<Street> StreetsValues = TestDataHelper.Enumerate<Street>(typeof(Streets));
    }
}
