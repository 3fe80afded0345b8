using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// The restaurant's sections as the front has them configured.
    /// </summary>
    public static class Sections
    {
        public static readonly Section Hall = new Section("Зал", 1, 19);

        public static readonly Section Veranda = new Section("Веранда", 20, 29);

        /// <summary>
        /// Enumerated from this class's type.
        /// </summary>
        public static readonly IList<Section> AllSections = TestDataHelper.Enumerate<Section>(typeof(Sections));
    }
}
