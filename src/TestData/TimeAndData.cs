/*
 * Fixed 2019 moments, all created with DateTimeKind.Unspecified, plus a list built by
 * TestDataHelper.Enumerate over this type.
 */
using System;
using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class TimeAndData
    {
        /// <summary>
        /// 1 April 2019 fell on a Monday, and 2 April on a Tuesday.
        /// </summary>
        public static readonly DateTime MondayApril01 = new DateTime(2019, 4, 1, 10, 0, 0);
        public static readonly DateTime ThuesdayApril02 = new DateTime(2019, 4, 2, 10, 0, 0);
        public static readonly DateTime ThuesdayApril0223Pm = new DateTime(2019, 4, 2, 20, 50, 0);
        public static readonly DateTime WednesdayAPril0300Am = new DateTime(2019, 4, 2, 21, 2, 0);
        public static readonly DateTime ThursdayApril1810 = new DateTime(2019, 4, 18, 10, 0, 0);
        public static readonly DateTime ThursdayApril1910 = new DateTime(2019, 4, 19, 5, 0, 0);
        public static readonly DateTime WednesdayMay2204Am = new DateTime(2019, 5, 22, 1, 0, 0);
        public static readonly DateTime ThursdayMay2301Am = new DateTime(2019, 5, 23, 1, 0, 0);

        /// <summary>
        /// Kept below all eight DateTime fields so each is assigned before Enumerate runs.
        /// </summary>
        public static readonly IList<DateTime> TimeAndDataValues = TestDataHelper.Enumerate<DateTime>(typeof(TimeAndData));

    }
}
