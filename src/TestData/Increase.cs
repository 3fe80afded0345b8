using System;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// An increase as the front shows it: a percent, optionally limited to a time window or to
    /// orders from a sum.
    /// </summary>
    public sealed class Increase
    {
        public string Name { get; }
        public decimal? Percent { get; }
        public TimeSpan? FromTime { get; }
        public TimeSpan? ToTime { get; }
        public decimal? Sum { get; }

        public Increase(string name, decimal? percent = null, TimeSpan? fromTime = null, TimeSpan? toTime = null,
            decimal? sum = null)
        {
            Name = name;
            Percent = percent;
            FromTime = fromTime;
            ToTime = toTime;
            Sum = sum;
        }
    }
}
