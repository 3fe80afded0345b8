using System;
using System.Collections.Generic;
using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// A discount as the front shows it: a percent or a currency amount, optionally limited to a
    /// time window and a day of the week, and the cards that trigger it.
    /// </summary>
    public sealed class Discount
    {
        public string Name { get; }
        public decimal? Percent { get; }
        public List<Card> Cards { get; }
        public TimeSpan? FromTime { get; }
        public TimeSpan? ToTime { get; }
        public decimal? CurrencyDiscount { get; }
        public DayOfWeek? DayOfWeek { get; }

        public Discount(string name, decimal? percent = null, List<Card> cards = null, TimeSpan? fromTime = null,
            TimeSpan? toTime = null, decimal? currencyDiscount = null, DayOfWeek? dayOfWeek = null)
        {
            Name = name;
            Percent = percent;
            Cards = cards;
            FromTime = fromTime;
            ToTime = toTime;
            CurrencyDiscount = currencyDiscount;
            DayOfWeek = dayOfWeek;
        }
    }
}
