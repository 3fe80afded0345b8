using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class TestDataHelper
    {
        /// <summary>
        /// The values of the type's public static fields of type T, in declaration order.
        /// </summary>
        public static IList<T> Enumerate<T>(Type type)
        {
            return type.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(field => field.FieldType == typeof(T))
                .OrderBy(field => field.MetadataToken)
                .Select(field => (T)field.GetValue(null))
                .ToList();
        }
    }
}
