using System;
using System.Linq;
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Common.DeliveryCommon
{
    /// <summary>
    /// Операции для работы с доставкой.
    /// </summary>
    public class DeliveryCustomerOperations
    {
        /// <summary>
        /// Fills only the fields needed to save a delivery: a unique name, a random phone and, for
        /// courier orders, an address.
        /// </summary>
        public static void SetRandomRequiredCustomerProperties(IDeliveryEditView deliveryEditView)
        {
            // точка входа
            var deliveryView = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();

            // открытие вкладки
            deliveryView.OpenDeliveryDataTab();

            // отключили клавиатуру
            deliveryView.chkKeyboard.IsChecked = false;

            // задали имя
            deliveryView.txtCustomerName.Text = "Test " + Guid.NewGuid();

            // задали телефон
            deliveryView.txtCustomerPhone.Text = deliveryView.GetRandomPhone();

            // если выбрано - доставка курьером - это обят. адрес
            if (deliveryView.Model.OrderType.Name == OrderTypes.DeliveryCourier.Name)
            {
                // The courier address is set on the view from WaitForNavigate, not on the
                // parameter passed in, so callers holding another reference see the same screen
                // only if both point to it.
                deliveryView.SetRandomAddress();
            }
        }

        /// <summary>
        /// Устанавливает случайный адрес для заказа в доставке.
        /// </summary>
        /// <param name="deliveryEditView">Представление доставки.</param>
        /// <param name="fullAddress">Проставлять доп. адресную информацию, кроме как дома?</param>
        public static void SetRandomAddress(IDeliveryEditView deliveryEditView, bool fullAddress = false)
        {
            // A new Random per call is seeded from the clock, so calls made very close together
            // can produce the same numbers.
            var random = new Random();

            // открытие вкладки
            deliveryEditView.OpenDeliveryDataTab();

            // отключили клавиатуру
            deliveryEditView.chkKeyboard.IsChecked = false;

            // открыли выбор адреса - модалка адреса клиента
            deliveryEditView.btnCustomerAddressSelect.Click();

            // модалка адресов клиента либо сразу поиск улиц
            if (TestContext.ViewManager.WaitForNavigate<IStringSearchCustomerAddressPopup, IStringSearchStreetPopup>() is IStringSearchCustomerAddressPopup customerAddressPopup)
            {
                // проверяем, что включен новый адрес
                if (customerAddressPopup.btnCreateNew.Text == "Новый адрес")
                {
                    // The button text is checked because the same button may show other text; it
                    // is clicked only when it offers a new address, otherwise the street search is
                    // expected to open by itself.
                    customerAddressPopup.btnCreateNew.Click();
                }
            }
            
            // поиск улиц
            var streetListView = TestContext.ViewManager.WaitForNavigate<IStringSearchStreetPopup>();

            // выбираем всегда 2-ю в списке улицу
            streetListView.lstItems.Click(streetListView.lstItems.Items.ElementAt(1));

            // возвращаемся к представлению для нового заказа
            // поиск сработал
            TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();

            // проставляем номер дома и квартиру
            deliveryEditView.txtHouse.Text = $@"Test: {random.Next(1000)}";

            if (fullAddress)
            {
                // The flat field is assigned twice in this block; the second value, on the later
                // line, is the one that remains.
                deliveryEditView.txtFlat.Text = $@"Test: {random.Next(1000)}";
                deliveryEditView.txtEntrance.Text = $@"Test: {random.Next(1000)}";
                deliveryEditView.txtBuilding.Text = $@"Test: {random.Next(1000)}";
                deliveryEditView.txtFloor.Text = $@"Test: {random.Next(1000)}";
                deliveryEditView.txtFlat.Text = $@"Test: {random.Next(1000)}";
                deliveryEditView.txtDoorphone.Text = $@"Test: {random.Next(1000)}";
                deliveryEditView.txtAddressComments.Text = $@"New address comment: {random.Next(1000)}";
            }

        }

        /// <summary>
        /// Добавить адрес доставки без поиска существующего.
        /// </summary>
        /// <param name="deliveryEditView">Представление доставки.</param>
        /// <param name="street">Название улицы.</param>
        /// <param name="house">Номер дома.</param>
        /// <param name="entrance">Подъезд.</param>
        /// <param name="building">Корпус.</param>
        /// <param name="floor">Этаж.</param>
        /// <param name="flat">Номер квартиры.</param>
        /// <param name="doorphone">Код/домофон.</param>
        /// <param name="addressComments">Комментарии к адресу.</param>
        public static void AddDeliveryAddress(IDeliveryEditView deliveryEditView, string street = null, string house = null, string entrance = null, string building = null, string floor = null, string flat = null, string doorphone = null, string addressComments = null)
        {
            // открытие вкладки
            deliveryEditView.OpenDeliveryDataTab();

            // открыли выбор адреса - модалка адреса клиента
            deliveryEditView.btnCustomerAddressSelect.Click();

            // модалка адресов клиента
            var streetListView = TestContext.ViewManager.WaitForNavigate<IStringSearchCustomerAddressPopup>();
            streetListView.btnCreateNew.Click();
            var createStreetListView = TestContext.ViewManager.WaitForNavigate<IStringSearchStreetPopup>();

            // если улица уже есть в списке - выбираем её, иначе добавляем новую
            if (createStreetListView.lstItems.Items.Where(p => p.DisplayName == street).Count() == 1)
            {
                createStreetListView.lstItems.Click(p => p.DisplayName == street);
            }
            else
            {
                // With street left null this path creates a street with a null name, since the
                // null branch is never skipped here.
                createStreetListView.btnCreateNew.Click();
                
                var createNewStreet = TestContext.ViewManager.WaitForNavigate<IStreetEditPopup>();
                createNewStreet.chkKeyboard.IsChecked = false;
                createNewStreet.txtStreetName.Text = street;
                createNewStreet.btnOk.Click();
            }
            
            // проставляем указанный или сгенерированный адрес
            deliveryEditView =TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
            deliveryEditView.chkKeyboard.IsChecked = false;
            // Null fields are left untouched, so values already on the form stay; an empty string
            // clears a field.
            if (house != null)
            {
                deliveryEditView.txtHouse.Text = house;
            }
            if (entrance != null)
            {
                deliveryEditView.txtEntrance.Text = entrance;
            }
            if (building != null)
            {
                deliveryEditView.txtBuilding.Text = building;
            }
            if (floor != null)
            {
                deliveryEditView.txtFloor.Text = floor;
            }
            if (flat != null)
            {
                deliveryEditView.txtFlat.Text = flat;
            }
            if (doorphone != null)
            {
                deliveryEditView.txtDoorphone.Text = doorphone;
            }
            if (addressComments != null)
            {
                deliveryEditView.txtAddressComments.Text = addressComments;
            }
        }

        /// <summary>
        /// Заполняет всю информацию, связанную с клиентом, для доставки.
        /// </summary>
        /// <param name="deliveryEditView">Представление доставки.</param>
        /// <param name="name">Имя клиента.</param>
        /// <param name="surname">Фамилия клиента.</param>
        /// <param name="phone">Телефон клиента.</param>
        /// <param name="card">Карта клиента.</param>
        /// <param name="other">Прочая заметка о клиенте.</param>
        /// <param name="email">Email клиента.</param>
        /// <param name="birthDate">Дата рождения клиента.</param>
        /// <param name="gender">Пол клиента.</param>
        public static void FillDeliveryClientInfo(IDeliveryEditView deliveryEditView, string name = null, string surname = null, string phone = null, string card = null,
            string other = null, string email = null, string birthDate = null, string gender = null)
        {
            // открытие вкладки
            deliveryEditView.OpenDeliveryDataTab();
            deliveryEditView.chkKeyboard.IsChecked = false;

            if (name != null)
            {
                deliveryEditView.txtCustomerName.Text = name;
            }
            if (surname != null)
            {
                deliveryEditView.txtCustomerSurname.Text = surname;
            }
            if (phone != null)
            {
                // An active phone text box accepts the number directly; otherwise the phone is
                // added through the phone list popup, which also turns the keyboard back on.
                if (deliveryEditView.txtCustomerPhone.IsActive)
                {
                    deliveryEditView.txtCustomerPhone.Text = phone;
                }
                else
                {
                    // Открываем выпадающий список с телефонами
                    deliveryEditView.AddPhone(phone);
                }
            }
            if (card != null)
            {
                deliveryEditView.txtCustomerCardNumber.Text = card;
            }
            if (other != null)
            {
                deliveryEditView.txtCustomerComments.Text = other;
            }
            if (email != null)
            {
                // Email lives in the additional-info popup, so it is opened and confirmed with OK;
                // other fields on the main tab are unaffected.
                deliveryEditView.btnCustomerAdditionalInfo.Click();
                var cusomerInfoView = TestContext.ViewManager.WaitForNavigate<ICustomerAdditionalInfoEditPopup>();
                cusomerInfoView.chkKeyboard.IsChecked = false;
                cusomerInfoView.txtCustomerEmail.Text = email;
                cusomerInfoView.btnOk.Click();
            }
        }

        /// <summary>
        /// Заполняет всю информацию, связанную с адресом, для доставки.
        /// </summary>
        /// <param name="deliveryEditView">Представление доставки.</param>
        /// <param name="street">Название улицы.</param>
        /// <param name="house">Номер дома.</param>
        /// <param name="entrance">Подъезд.</param>
        /// <param name="building">Корпус.</param>
        /// <param name="floor">Этаж.</param>
        /// <param name="flat">Номер квартиры.</param>
        /// <param name="doorphone">Код/домофон.</param>
        /// <param name="addressComments">Комментарии к адресу.</param>
        public static void FillDeliveryAddressInfo(IDeliveryEditView deliveryEditView, string street = null, string house = null, string entrance = null, string building = null,
            string floor = null, string flat = null, string doorphone = null, string addressComments = null)
        {
            // открытие вкладки
            deliveryEditView.OpenDeliveryDataTab();

            // отключили веб-клавиатуру
            deliveryEditView.chkKeyboard.IsChecked = false;

            if (street != null)
            {
                // открытие фильтра улиц
                deliveryEditView.btnCustomerAddressSelect.Click();
                var streetView = TestContext.ViewManager.WaitForNavigate<IStringSearchStreetPopup>();

                // поиск улиц
                streetView.txtSearchString.Text = street;

                // The wait ends once the filtered list holds zero or one street. If a search term
                // matches several streets and never narrows below two, the wait times out instead
                // of choosing one.
                WaitHelper.WaitForState(() => streetView.lstItems.Items.Count < 2, $"Ожидаем, пока найдётся единственная улица либо ничего не найдется", $"FillDeliveryAddressInfo");
                // Zero results after the wait means the street is unknown, so it is created
                // through the new-street popup; exactly one result is taken as the match.
                if (streetView.lstItems.Items.Count == 1)
                {
                    // если поиск прошел, выбираем улицу из списка
                    streetView.lstItems.Click(streetView.lstItems.Items.ElementAt(0));
                }
                else
                {
                    // если поиск не прошел (при обычном поиске улица не найдена)
                    // добавляем улицу через кнопку 'Новая улица'
                    streetView.btnCreateNew.Click();

                    var streetNameView = TestContext.ViewManager.WaitForNavigate<IStreetEditPopup>();
                    streetNameView.txtStreetName.Text = street;
                    streetNameView.btnOk.Click();
                }

                // вернулись к представлению доставки
                TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
            }

            // Address fields are written only when given, so this can be called to change a single
            // field.
            if (house != null)
            {
                deliveryEditView.txtHouse.Text = house;
            }
            if (entrance != null)
            {
                deliveryEditView.txtEntrance.Text = entrance;
            }
            if (building != null)
            {
                deliveryEditView.txtBuilding.Text = building;
            }
            if (floor != null)
            {
                deliveryEditView.txtFloor.Text = floor;
            }
            if (flat != null)
            {
                deliveryEditView.txtFlat.Text = flat;
            }
            if (doorphone != null)
            {
                deliveryEditView.txtDoorphone.Text = doorphone;
            }
            if (addressComments != null)
            {
                deliveryEditView.txtAddressComments.Text = addressComments;
            }
        }

        /// <summary>
        /// Создаёт новую улицу из представления доставки.
        /// </summary>
        /// <param name="deliveryEditView">Представление доставки.</param>
        /// <param name="streetName">Название улицы.</param>
        /// <param name="city">Город улицы.</param>
        public static void CreateNewStreet(IDeliveryEditView deliveryEditView, string streetName, string city = null)
        {
            // открытие вкладки
            deliveryEditView.OpenDeliveryDataTab();

            // отключили веб-клавиатуру
            deliveryEditView.chkKeyboard.IsChecked = false;

            // открытие фильтра улиц
            deliveryEditView.btnCustomerAddressSelect.Click();

            // создание новой улицы
            TestContext.ViewManager.WaitForNavigate<IStringSearchStreetPopup>().btnCreateNew.Click();
            var streetNameView = TestContext.ViewManager.WaitForNavigate<IStreetEditPopup>();
            streetNameView.txtStreetName.Text = streetName;

            // если предусмотрен выбор города
            if (city != null) 
            { 
                // The city is chosen inside the street popup before OK, since the city belongs to
                // the new street.
                streetNameView.btnStreetCity.Click();
                var cityView = TestContext.ViewManager.WaitForNavigate<IStringSearchCityPopup>();

                // The second check only needs a single match, so it assumes city names are unique;
                // with no match the click fails rather than leaving the city unset.
                Assert.AreEqual(cityView.lstItems.Items.Count, 2, $"Проверка: в списке городов 2 города.");
                cityView.lstItems.Click(p => p.DisplayName == city);
            }
            // OK is pressed whether or not a city was chosen; the method does not wait for the
            // delivery view afterwards.
            streetNameView.btnOk.Click();
        }

        /// <summary>
        /// Заполняет номер телефона для обычной доставки.
        /// </summary>
        /// <param name="deliveryEditView">Представление доставки.</param>
        public static void AddPhone(IDeliveryEditView deliveryEditView, string phone)
        {
            // открытие вкладки
            deliveryEditView.OpenDeliveryDataTab();
            // The keyboard is switched on here because the phone is entered through the phone
            // keyboard popup model rather than a text box.
            deliveryEditView.chkKeyboard.IsChecked = true;

            // Открываем выпадающий список с телефонами
            deliveryEditView.btnCustomerPhoneSelect.Click();
            var listView = TestContext.ViewManager.WaitForNavigate<IStringListEditPopup>();

            // Добавляем телефон
            listView.btnAdd.Click();
            var phoneKeyboardView = TestContext.ViewManager.WaitForNavigate<IPhoneKeyboardPopup>();
            // The phone is set on the popup model directly instead of typing keys, so any
            // formatting done by key input is skipped.
            phoneKeyboardView.Model.Phone = phone;
            phoneKeyboardView.btnOk.Click();

            // Закрываем список телефонов (1 добавление -> 1 телефон)
            listView.btnClose.Click();
        }

        /// <summary>
        /// Редактирует номер телефона для обычной доставки.
        /// </summary>
        /// <param name="deliveryEditView">Представление доставки.</param>
        public static void EditPhone(IDeliveryEditView deliveryEditView, string phoneOne, string phoneTwo)
        {
            // открытие вкладки
            deliveryEditView.OpenDeliveryDataTab();
            deliveryEditView.chkKeyboard.IsChecked = true;

            // Открываем выпадающий список с телефонами
            deliveryEditView.btnCustomerPhoneSelect.Click();
            var listView = TestContext.ViewManager.WaitForNavigate<IStringListEditPopup>();

            // Редактируем телефон
            listView.lstItems.Edit(listView.lstItems.Items.First(p => p.Value == phoneOne));
            var phoneKeyboardView = TestContext.ViewManager.WaitForNavigate<IPhoneKeyboardPopup>();
            phoneKeyboardView.Model.Phone = phoneTwo;
            phoneKeyboardView.btnOk.Click();

            // Закрываем список телефонов
            listView.btnClose.Click();
        }

        /// <summary>
        /// Подбирает рандомный телефон для новых клиентов.
        /// </summary>
        /// <returns>Номер телефона.</returns>
        public static string GetRandomPhone(IView view)
        {
            var random = new Random();
            // Next has an exclusive upper bound, so the suffix is nine digits from 100000000 to
            // 999999998, giving a number such as +79123456789 with twelve characters in all.
            return $"+79{random.Next(100000000, 999999999)}";
        }

        /// <summary>
        /// Возвращает полное имя клиента с фамилией через пробел.
        /// </summary>
        /// <param name="view">Представление доставки</param>
        /// <param name="client">Данные клиента для доставки.</param>
        /// <returns>Полное имя с фамилией.</returns>
        public static string GetClientFullName(IView view, DeliveryClient client)
        {
            // Surname comes first, for example "Ivanov Ivan". A null part becomes an empty string,
            // leaving a leading or trailing space.
            return string.Join(" ", client.Surname, client.Name);
        }
    }
}
