/*
 * Two named City values, built from their Russian names, and a list that TestDataHelper.Enumerate
 * produces over this type.
 */
using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;

using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class Cities
    {
        public static readonly City Kazan = new City("Казань");

        public static readonly City Moscow = new City("Москва");

        public static readonly IList<City> CitiesValues = TestDataHelper.Enumerate<City>(typeof(Cities));
    }
}
