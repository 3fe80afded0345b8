/*
 * Converts the text held by an INumpad control to int, decimal and TimeSpan values, and writes
 * decimal, int, TimeSpan and DateTime values back into it as text. Every method first rejects a
 * null numpad with ArgumentNullException and then reads or assigns the control's Value string. The
 * getters throw a plain Exception quoting the text when it does not parse.
 */
using Brarovo.Front.Automation.Interfaces.Controls;

using System;
using System.Globalization;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Controls
{
    public static class NumpadExtensions
    {
        public static int GetIntValue(this INumpad numpad)
        {
            if (numpad == null)
                throw new ArgumentNullException(nameof(numpad));

            int value;
            // int.TryParse uses the current culture and integer style, so text such as "12.5" or a
            // null Value fails here.
            if (!int.TryParse(numpad.Value, out value))
            {
                throw new Exception($"Invalid string format ({numpad.Value})");
            }

            return value;
        }

        public static decimal GetDecimalValue(this INumpad numpad)
        {
            if (numpad == null)
                throw new ArgumentNullException(nameof(numpad));

            decimal value;
            // Whether "12.5" or "12,5" parses depends on the thread's current culture.
            if (!decimal.TryParse(numpad.Value, out value))
            {
                throw new Exception($"Invalid string format ({numpad.Value})");
            }

            return value;
        }

        public static TimeSpan GetTimeValue(this INumpad numpad)
        {
            if (numpad == null)
                throw new ArgumentNullException(nameof(numpad));

            TimeSpan value;
            if (!TimeSpan.TryParse(numpad.Value, out value))
                throw new Exception($"Invalid string format ({numpad.Value})");

            return value;
        }

        public static void SetValue(this INumpad numpad, decimal value)
        {
            if (numpad == null)
                throw new ArgumentNullException(nameof(numpad));

            // The "#.00" format always writes two decimals and omits a zero integer part, so 12.5
            // becomes "12.50" and 0.5 becomes ".50". The separator follows the current culture.
            numpad.Value = value.ToString("#.00");
        }

        public static void SetValue(this INumpad numpad, int value)
        {
            if (numpad == null)
                throw new ArgumentNullException(nameof(numpad));

            numpad.Value = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetValue(this INumpad numpad, TimeSpan value)
        {
            if (numpad == null)
                throw new ArgumentNullException(nameof(numpad));

            // Writes the whole duration as minutes, fraction included: 1 h 30 min gives "90" and
            // 90 s gives "1.5".
            numpad.Value = value.TotalMinutes.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetValue(this INumpad numpad, DateTime value)
        {
            if (numpad == null)
                throw new ArgumentNullException(nameof(numpad));

            // The invariant culture's default pattern gives month/day/year with a 24-hour time,
            // for example "04/01/2019 10:00:00".
            numpad.Value = value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
