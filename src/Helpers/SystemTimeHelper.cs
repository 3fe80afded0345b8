/*
 * Sets the machine clock through the Win32 SetSystemTime call, after copying a DateTime field by
 * field into a struct shaped like SYSTEMTIME.
 */
using System; 
using System.Runtime.InteropServices;

namespace Brarovo.Front.Automation.Tests.Framework.Helpers
{

    public static class SystemTimeHelper
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetSystemTime(ref SystemTime systime);

        public static void SetSystemTime(DateTime newTime)
        {
            SystemTime sysTime = new SystemTime(newTime);
            // Windows reads the struct as UTC and the DateTime's Kind is never consulted. The bool
            // result is discarded, so a failed call raises no exception.
            SetSystemTime(ref sysTime);
        }

        /// <summary>
        /// Eight ushort fields in this exact sequential order match SYSTEMTIME, and reordering them
        /// changes the date Windows receives.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]

        private struct SystemTime
        {
            public ushort Year;
            public ushort Month;
            public ushort DayOfWeek;
            public ushort Day;
            public ushort Hour;
            public ushort Minute;
            public ushort Second;
            public ushort Milliseconds;

            public SystemTime(DateTime dateTime)
            {
                Year = (ushort)dateTime.Year;
                Month = (ushort)dateTime.Month;
                // DayOfWeek casts Sunday to 0, the numbering SYSTEMTIME uses.
                DayOfWeek = (ushort)dateTime.DayOfWeek;
                Day = (ushort)dateTime.Day;
                Hour = (ushort)dateTime.Hour;
                Minute = (ushort)dateTime.Minute;
                Second = (ushort)dateTime.Second;
                Milliseconds = (ushort)dateTime.Millisecond;
            }
        }
    }
}
