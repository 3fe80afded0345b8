/*
 * Discount fixtures defined by a display name plus one of several shapes. These are a percent, a
 * percent with attached card numbers, a fixed currency amount, or an active time window with an
 * optional weekday. Each value passes only the arguments it needs, and the rest are left to the
 * Discount constructor. A list built by TestDataHelper.Enumerate over this type closes the class.
 */
using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;
using System;
using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class Discounts
    {
        /// <summary>
        /// Nine card numbers, two to thirteen digits long, are attached to this 50 percent
        /// discount.
        /// </summary>
        public static readonly Discount DiscountFifty = new Discount(
            name: "Скидка 50",
            percent: 50.0m,
            cards: new List<Card>
            {
                new Card("78"),
                new Card("178"),
                new Card("35278"),
                new Card("326352423478"),
                new Card("44716"),
                new Card("44984736"),
                new Card("4012909124796"),
                new Card("422476"),
                new Card("3454")
            });

        public static readonly Discount DiscountOneHundred = new Discount(
            name: "Скидка 100",
            percent: 100.0m);

        /// <summary>
        /// "98" is a prefix of the cards "981", "983", "986" and "9822" in this same list.
        /// </summary>
        public static readonly Discount DiscountTen = new Discount(
            name: "Скидка 10",
            percent: 10.0m,
            cards: new List<Card>
            {
                new Card("981"),
                new Card("983"),
                new Card("986"),
                new Card("98"),
                new Card("9822"),
                new Card("5899"),
                new Card("6899")
            });

        public static readonly Discount PizzaDiscount = new Discount(
            name: "Скидка на пиццу 30",
            percent: 30.0m);

        /// <summary>
        /// Passes 0 percent explicitly, as FreeDiscountFromOneThousandR does.
        /// </summary>
        public static readonly Discount Flyer = new Discount(
            name: "Флаер",
            percent: 0.0m);

        /// <summary>
        /// A 10 percent discount limited to the TimeSpan window 01:00 to 12:00.
        /// </summary>
        public static readonly Discount HappyHourTen = new Discount(
            name: "Счастливый час 10",
            percent: 10.0m,
            fromTime: TimeSpan.FromHours(1),
            toTime: TimeSpan.FromHours(12));

        public static readonly Discount DiscountFifteen = new Discount(
            name: "Скидка 15",
            percent: 15.0m,
            cards: new List<Card>
            {
                new Card("99")
            });

        /// <summary>
        /// The priority appears only in the display name. The constructor receives just the name
        /// and percent, as do the other three priority discounts.
        /// </summary>
        public static readonly Discount DiscountPriorityOneTen = new Discount(
            name: "Скидка приоритет 1 10",
            percent: 10.0m);

        public static readonly Discount DiscountPriorityOneFifty = new Discount(
            name: "Скидка приоритет 1 50",
            percent: 50.0m);

        public static readonly Discount DiscountPriorityTwoThirty = new Discount(
            name: "Скидка приоритет 2 30",
            percent: 30.0m);

        public static readonly Discount DiscountPriorityTwoSeventy = new Discount(
            name: "Скидка приоритет 3 70",
            percent: 70.0m);

        public static readonly Discount IncompatibleDiscountFifteen = new Discount(
            name: "Несовместимая скидка 15",
            percent: 15.0m);

        public static readonly Discount NonCombinableDiscountTwenty = new Discount(
            name: "Некомбинируемая скидка 20",
            percent: 20.0m);

        public static readonly Discount NonCombinableDiscountTwentyTwo = new Discount(
            name: "Некомбинируемая скидка 22",
            percent: 22.0m);

        /// <summary>
        /// "Fixed" appears only in the name. It is built like the card discounts, at 50 percent
        /// with card "1123".
        /// </summary>
        public static readonly Discount FixedDiscountFifty = new Discount(
            name: "Фиксированная скидка 50",
            percent: 50.0m,
            cards: new List<Card>
            {
                new Card("1123")
            });

        /// <summary>
        /// Omits percent entirely, unlike Flyer, and attaches card "1122".
        /// </summary>
        public static readonly Discount FreeDiscount = new Discount(
           name: "Свободная скидка",
           cards: new List<Card>
           {
                new Card("1122")
           });

        /// <summary>
        /// The 1000 threshold exists only in the name, because no sum argument is passed.
        /// </summary>
        public static readonly Discount FreeDiscountFromOneThousandR = new Discount(
            name: "Свободная скидка от 1000 р",
            percent: 0.0m);

        public static readonly Discount DiscountForDishTwentyFive = new Discount(
           name: "Скидка на блюдо 25",
           percent: 25.0m,
           cards: new List<Card>
           {
              new Card("1124")
           });

        public static readonly Discount AutomaticDiscountForCategoryThirty = new Discount(
            name: "Автоматическая скидка на категорию 30",
            percent: 30.0m);

        /// <summary>
        /// Cards "1122" through "1125" each belong to a different single discount in this class.
        /// </summary>
        public static readonly Discount DiscountThirtyFive = new Discount(
            name: "Скидка 35",
            percent: 35.0m,
            cards: new List<Card>
            {
                new Card("1125")
            });

        public static readonly Discount BarDiscountFifteenPercents = new Discount(
            name: "Скидка для бара 15%",
            percent: 15.0m);

        public static readonly Discount DiscountForHallTenPercents = new Discount(
            name: "Скидка для зала 10%",
            percent: 10.0m);

        public static readonly Discount TenPercentDiscountForServiceCharge = new Discount(
            name: "Скидка 10% для сервисного сбора",
            percent: 10.0m);

        /// <summary>
        /// A fixed amount of 10 with both window ends at zero, so DayOfWeek.Thursday is the only
        /// limit that differs from the defaults here.
        /// </summary>
        public static readonly Discount DiscountForThursday = new Discount(
            name: "Повременная скидка для четверга",
            currencyDiscount: 10m,
            fromTime: new TimeSpan(0, 0, 0),
            toTime: new TimeSpan(0, 0, 0),
            dayOfWeek: DayOfWeek.Thursday);

        /// <summary>
        /// The window runs from 01:00 to 01:30, thirty minutes, with a fixed amount of 5.
        /// </summary>
        public static readonly Discount HalfAnHourDiscount = new Discount(
            name: "Повременная скидка полчаса",
            currencyDiscount: 5m,
            fromTime: TimeSpan.FromHours(1),
            toTime: TimeSpan.FromMinutes(90));

        /// <summary>
        /// Same 01:00 to 12:00 window as HappyHourTen, but with a fixed amount of 10 instead of a
        /// percent.
        /// </summary>
        public static readonly Discount DiscountForSalad = new Discount(
            name: "Повременная скидка для салата",
            currencyDiscount: 10m,
            fromTime: TimeSpan.FromHours(1),
            toTime: TimeSpan.FromHours(12));

        /// <summary>
        /// Declared after all discount fields, so each one is assigned before Enumerate runs.
        /// </summary>
        public static readonly IList<Discount> DiscountsValues = TestDataHelper.Enumerate<Discount>(typeof(Discounts));
    }
}
