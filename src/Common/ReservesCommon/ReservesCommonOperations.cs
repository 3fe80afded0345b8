using System;
using System.Linq;
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Exceptions;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Reserves;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Common.ReservesCommon
{
    //Общие функции, использующиеся в операциях по резерву столов
    internal static class ReservesCommonOperations
    {
        //Функция генерции данных для данных пользовательских свойств резерва
        internal static string SetRandomCustomerProperties(IReserveEditView reserveEditView, bool setAllData, string comments = null, string testId = null,
            bool setName = false, bool setSurname = false, bool setPhone = false, bool setComment = false, bool setEmail = false, bool setActivityType = false)
        {
            // With setAllData every field flag is forced on, so the individual set* arguments are
            // then ignored.
            if (setAllData)
            {
                setName = setSurname = setPhone = setComment = setEmail = setActivityType = true;
            }

            // The on-screen keyboard is switched off before any text field is filled in.
            reserveEditView.chkKeyboard.IsChecked = false;

            //имя клиента
            var name = RandomDataProvider.GetRandomCustomerName();
            // The test id is appended to the generated name even when setName is false, but the
            // name is only written if setName is set.
            if (testId != null)
            {
                name = name + " " + testId;
            }
            if (setName)
            {
                reserveEditView.txtCustomerName.Text = name;
            }

            //фамилия клиента
            if (setSurname)
            {
                reserveEditView.txtCustomerSurname.Text = RandomDataProvider.GetRandomCustomerSurname();
            }

            //номер телефона клиента
            if (setPhone)
            {
                reserveEditView.txtCustomerPhone.Text = RandomDataProvider.GetRandomPhone();
            }

            //коментарий к резерву
            if (setComment)
            {
                // An explicit comments argument wins over the random comment text; an empty string
                // is still written as given.
                reserveEditView.txtComments.Text = comments ?? RandomDataProvider.GetRandomDeliveryComments();
            }

            //почта клиента
            if (setEmail)
            {
                // The email is not on the edit screen itself; it is entered in the additional info
                // popup, which is confirmed with OK.
                reserveEditView.btnCustomerAdditionalInfo.Click();
                var additionalInfoPopup = TestContext.ViewManager.WaitForNavigate<ICustomerAdditionalInfoEditPopup>();
                additionalInfoPopup.txtCustomerEmail.Text = RandomDataProvider.GetRandomCustomerEmail();
                additionalInfoPopup.btnOk.Click();
            }

            //тип мероприятия
            if (reserveEditView.txtActivityType.IsVisible && setActivityType)
            {
                reserveEditView.txtActivityType.Text = RandomDataProvider.GetRandomReserveActivityType();
            }

            // The result reads the fields back from the view, so unset fields contribute their
            // current text, for example "Smith  " when only the surname is set.
            return reserveEditView.txtCustomerSurname.Text + " " + reserveEditView.txtCustomerName.Text + " " + reserveEditView.txtCustomerPhone.Text;
        }

        //Функция перехода к резерву
        //TestData.ReserveModel - на основе такой модели будет сформирован резерв
        //reserveDateTime - предполагаемая дата и время резерва. Если этот параметр != DateTime.MinValue, то в функции происходит нажатие кнопки перехода к следующему дню на экране резервов. Если он равен DateTime.MinValue, то кнопка перехода к следующему дню не нажимается. По умолчанию этот параметр равен DateTime.MinValue
        //setDate - нужна ли функции установка той даты, на которую создается резерв
        //date - дата, на которую создается резерв.пример(16.10.2017). На эту дату функция устанавливается календарь, если установлен параметр setDate
        internal static bool NavigateToReserve(IView currentView, IReserveModel reserve, DateTime reserveDateTime = default(DateTime), bool setDate = false, DateTime date = default(DateTime))
        {
            if (currentView == null)
            {
                throw new ArgumentNullException("currentView");
            }

            if (reserve == null)
            {
                throw new ArgumentNullException("reserve");
            }

            IReservesListView reserveListView = null;

            DateTime dateToday;
            bool dateTodayIsReserveDay;

            // Each supported starting screen ends on the reservation list; an unknown screen fails
            // with UnexpectedViewException.
            switch (currentView)
            {
                case IReservesListView v:
                    reserveListView = v;
                    break;
                case IAdditionalOperationsView v:
                    v.btnBanquetsReserves.Click();
                    reserveListView = TestContext.ViewManager.WaitForNavigate<IReservesListView>();
                    break;
                case IOrdersByWaiterView v:
                    v.btnBanquetsReserves.Click();
                    reserveListView = TestContext.ViewManager.WaitForNavigate<IReservesListView>();
                    break;
                case ICommonBaseView v:
                    v.GoToAdditionalOperationsView().btnBanquetsReserves.Click();
                    reserveListView = TestContext.ViewManager.WaitForNavigate<IReservesListView>();
                    break;
                default:
                    throw new UnexpectedViewException(currentView);
            }

            // The date popup is only opened with setDate; with the default date the calendar would
            // be set to DateTime.MinValue.
            if (setDate)
            {
                reserveListView.btnChangeDay.Click();
                var datePopup = TestContext.ViewManager.WaitForNavigate<IDatePopup>();
                datePopup.calDate.Date = date;
                datePopup.btnOk.Click();
            }

            //Проверка, даты, на которую создаётся резерв, с сегодняшней датой
            //если дата рисервации больше сегодняшенй, то нужно переключить календарь на следующий день, так как резервы сегодня не отображаются
            dateToday = (DateTime.Today).Date;
            // Only a real date later than today switches the list to the next day, and only one
            // day ahead whatever the gap.
            if (reserveDateTime != default(DateTime) && reserveDateTime > dateToday)
            {
                dateTodayIsReserveDay = false;
                // The list view is fetched again after any date change so the following clicks act
                // on the current screen.
                reserveListView = TestContext.ViewManager.WaitForNavigate<IReservesListView>();
                reserveListView.btnNextDay.Click();

                // On the next day the reservation is clicked as a model, without first waiting for
                // the list to fill.
                reserveListView.lstReserves.Click(reserve);
            }
            //если дата резерви не больше сегодняшней, то сразу идёт клик на резерв
            else
            {
                dateTodayIsReserveDay = true;

                reserveListView = TestContext.ViewManager.WaitForNavigate<IReservesListView>();
                // For today the list must first contain items, since Single below throws on an
                // empty list or on duplicate numbers.
                WaitHelper.WaitForState(() => reserveListView.lstReserves.Items.Count > 0, "Проверить, что список резервов не пустой.");

                reserveListView.lstReserves
                    .Click(reserveListView.lstReserves.Items.Single(r => r.Number == reserve.Number));
            }

            // True when the reservation was looked for on the currently shown day, false when the
            // next day was opened.
            return dateTodayIsReserveDay;
        }

        // Функция для перехода на экран резервов для ресторана с ролью официанта
        public static IReservesListView NavigateToReserveList(IView currentView)
        {
            if (currentView == null)
            {
                throw new ArgumentNullException("currentView");
            }

            // The argument is only null-checked; the view actually used is always the current one
            // from the view manager.
            currentView = TestContext.ViewManager.GetCurrentView<IView>();
            switch (currentView)
            {
                case IReservesListView _:
                    break;
                case IAdditionalOperationsView v:
                    v.btnBanquetsReserves.Click();
                    break;
                case IOrdersByWaiterView v:
                    v.btnBanquetsReserves.Click();
                    break;
                case ICommonBaseView v:
                    v.GoToAdditionalOperationsView().btnBanquetsReserves.Click();
                    break;
                default:
                    throw new UnexpectedViewException(currentView);
            }

            // The reservation list is awaited in every branch, including when it is already shown.
            return TestContext.ViewManager.WaitForNavigate<IReservesListView>();
        }
        
        //Функция для создания резерва для нового гостя
        public static IReserveEditView CreateReserveForNewGuest(IReservesListView reserveListView)
        {
            reserveListView.btnNewReserve.Click();

            // The customer search is bypassed by creating a new guest, whose fields are then
            // filled with all random data.
            TestContext.ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().btnCreateNew.Click();

            TestContext.ViewManager.WaitForNavigate<IReserveEditView>().SetRandomCustomerProperties(true);       

            // The edit view is fetched again so the caller receives the screen as it is after the
            // fields were filled.
            return TestContext.ViewManager.WaitForNavigate<IReserveEditView>();
        }
        
        // Функция для выбора стола для редактируемого резерва
        // table - номер стола
        // section - секция зала
        // возвращает экран редактирования резерва
        public static IReserveEditView SetTable(IReserveEditView reserveEditView, int table, Section section = null)
        {
            reserveEditView.btnSelectTable.Click();            
            var reservesSectionSchema = TestContext.ViewManager.WaitForNavigate<IReservesSectionSchemaPopup>();

            // With a null section the section shown at the time is kept.
            if (section != null)
                reservesSectionSchema.lstSections
                    .Click(s => s.Name == section.Name);                               

            reservesSectionSchema.lstTables.Click(t => t.Number == table);

            return TestContext.ViewManager.WaitForNavigate<IReserveEditView>();
        }

        // Функция для перевода резерва в заказ со сменой типа заказа на банкет
        public static IOrderEditView TransferReserveToOrder(IReserveEditView reserveEditView)
        {         
            reserveEditView.btnOrder.Click();
            var chooserPopup = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
            // The transfer-to-banquet action is taken by its position as the second chooser item,
            // then clicked by its name.
            var transferToBanquetName = chooserPopup.lstItems.Items[1].Name; // кнопка Перевести в банкет

            chooserPopup.lstItems.Click(b => b.Name == transferToBanquetName);

            var messagePopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();            
            // Leaving the edit screen with unsaved changes brings up a confirmation, which is
            // checked by its text and accepted.
            Assert.AreEqual(messagePopup.Model.Message, "Резерв был изменен. Сохранить изменения?", "Проверка текста на попапе перевода резерва в банкет.");           
            messagePopup.btnOK.Click();

            return TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
        }
    }
}
