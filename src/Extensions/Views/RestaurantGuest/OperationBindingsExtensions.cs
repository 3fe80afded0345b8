using System;
using System.Diagnostics;
using Brarovo.Front.Automation.Interfaces.Views;
using RestaurantCommon = Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.RestaurantGuest
{
    /// <summary>
    ///  Бизнес-блоки для операций с гостями
    /// </summary>
    public static class OperationBindingsExtensions
    {
        /// <summary>
        /// Создание нового гостя
        /// </summary>
        /// <param name="additionalView">Дополнительное представление</param>
        /// <returns>Представление редактирования гостя</returns>
        /// <exception cref="ArgumentNullException"><paramref name="additionalView"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static ICustomerEditPopup TS_CreateNewGuest(this IAdditionalOperationsView additionalView)
        {
            // The guest popup is opened from the additional operations menu, so the caller must
            // already have that view.
            if (additionalView is null)
                throw new ArgumentNullException(nameof(additionalView));

            return RestaurantCommon.RestaurantGuest.TS_CreateNewGuest(additionalView);
        }

        /// <summary>
        /// Заполнение полей информации о госте
        /// </summary>
        /// <param name="customerEdit">Представление редактирования информации о госте</param>
        /// <param name="name">Имя</param>
        /// <param name="surname">Фамилия</param>
        /// <param name="phone">Телефон</param>
        /// <param name="card">Код Карты</param>
        /// <param name="other">Дополнительная информация</param>
        /// <param name="email">E-mail</param>
        /// <exception cref="ArgumentNullException"><paramref name="customerEdit"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static void TS_SetGuestProperties(
            this ICustomerEditPopup customerEdit, 
            string name = null, 
            string surname = null, 
            string phone = null,
            string card = null,
            string other = null,
            string email = null)
        {
            if (customerEdit is null)
                throw new ArgumentNullException(nameof(customerEdit));
            
            // Every field defaults to null; how a null field is handled, left unchanged or
            // cleared, is decided by RestaurantCommon.
            RestaurantCommon.RestaurantGuest.TS_SetGuestProperties(customerEdit, name, surname, phone, card, other, email);
        }
    }
}
