using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// Random values for orders, reserves and customers, drawn from what the front has configured.
    /// </summary>
    public static class RandomDataProvider
    {
        /// <summary>
        /// The orders-by-waiter screen shows this many slots.
        /// </summary>
        private const int SlotCount = 5;

        private static readonly string[] CustomerNames = { "Иван", "Петр", "Анна", "Мария", "Олег" };
        private static readonly string[] CustomerSurnames = { "Иванов", "Петров", "Сидорова", "Смирнова", "Орлов" };
        private static readonly string[] DeliveryComments = { "Позвонить за час", "Домофон не работает", "Без лука" };
        private static readonly string[] ReserveActivityTypes = { "День рождения", "Банкет", "Свадьба" };

        public static int GetRandomSlot()
        {
            return RandomHelper.Next(0, SlotCount);
        }

        public static Section GetRandomSection()
        {
            return Sections.AllSections.Random();
        }

        /// <summary>
        /// A table of the given section, or of any section when it is null.
        /// </summary>
        public static int GetRandomTable(Section section)
        {
            section = section ?? GetRandomSection();
            return RandomHelper.Next(section.TableMin, section.TableMax + 1);
        }

        public static string GetRandomCustomerName()
        {
            return CustomerNames.Random();
        }

        public static string GetRandomCustomerSurname()
        {
            return CustomerSurnames.Random();
        }

        public static string GetRandomPhone()
        {
            return "+79" + RandomHelper.GetRandomStringNumber(9);
        }

        public static string GetRandomCustomerEmail()
        {
            return $"guest{RandomHelper.GetRandomStringNumber(6)}@mail.ru";
        }

        public static string GetRandomDeliveryComments()
        {
            return DeliveryComments.Random();
        }

        public static string GetRandomReserveActivityType()
        {
            return ReserveActivityTypes.Random();
        }
    }
}
