/*
 * Surcharge fixtures, each with a display name and usually a percent. One adds a time window and
 * one adds a sum. A list built by TestDataHelper.Enumerate over this type closes the class.
 */
using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;
using System;
using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class Increases
    {
        public static readonly Increase IncreaseOneHundred = new Increase(
            name: "Надбавка 100",
            percent: 100.0m);

        public static readonly Increase IncreaseSixty = new Increase(
            name: "Надбавка 60",
            percent: 60.0m);

        public static readonly Increase SaladIncrease = new Increase(
            name: "Надбавка на салаты",
            percent: 32.0m);

        /// <summary>
        /// Uses the same 01:00 to 12:00 window as the timed discounts, at 5 percent.
        /// </summary>
        public static readonly Increase TimeIncreaseFive = new Increase(
            name: "Надбавка по времени 5",
            percent: 5.0m,
            fromTime: TimeSpan.FromHours(1),
            toTime: TimeSpan.FromHours(12));

        /// <summary>
        /// The priority and the target dish appear only in the names here and below. Only the name
        /// and percent are passed.
        /// </summary>
        public static readonly Increase PriorityIncreaseTwoTwenty = new Increase(
            name: "Надбавка приоритет 2 20",
            percent: 20.0m);

        public static readonly Increase PizzaPriorityIncreaseThreeTen = new Increase(
            name: "Надбавка на пиццу приоритет 3 10",
            percent: 10.0m);

        public static readonly Increase FixedIncreaseOneHundred = new Increase(
            name: "Фиксированная надбавка 100",
            percent: 100.0m);

        /// <summary>
        /// The only surcharge built from a name alone.
        /// </summary>
        public static readonly Increase FreeIncrease = new Increase(
            name: "Свободная надбавка");

        public static readonly Increase DishIncreaseThirty = new Increase(
            name: "Надбавка на блюдо 30",
            percent: 30.0m);

        /// <summary>
        /// The only surcharge with a sum: 10 percent together with 300.
        /// </summary>
        public static readonly Increase FromTenPercentToThreeHundredRIncrease = new Increase(
            name: "Надбавка 10% от 300 рублей.",
            percent: 10.0m,
            sum: 300.0m);

        /// <summary>
        /// Passes 10 percent, like the two service-charge surcharges below. "Fixed" exists only in
        /// its name.
        /// </summary>
        public static readonly Increase FixedSumIncreaseForServiceCharge = new Increase(
            name: "Надбавка за обслуживание фиксированная.",
            percent: 10.0m);

        public static readonly Increase TenPercentIncreaseForServiceCharge = new Increase(
            name: "Надбавка за обслуживание 10%",
            percent: 10.0m);

        public static readonly Increase TenPercentIncreaseForServiceChargeIncludedInMenu = new Increase(
            name: "Надбавка 10% для услуги сервисного сбора включенной в меню",
            percent: 10.0m);

        /// <summary>
        /// Must stay below every field, since static initializers run top to bottom.
        /// </summary>
        public static readonly IList<Increase> IncreasesValues = TestDataHelper.Enumerate<Increase>(typeof(Increases));
    }
}
