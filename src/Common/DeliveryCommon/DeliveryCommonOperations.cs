/*
 * Drives the delivery screens of the front-end application under NUnit tests through the shared
 * TestContext. Steps click controls on a view, then block on WaitForNavigate until the expected
 * next screen or popup appears. Methods taking an IView pattern-match it to the open edit view or
 * the closed-order view, and pick the active one of two paired buttons. Creation goes through the
 * customer search popup and returns the edit view; ChangeDeliveryStatus and CloseDeliveryFast then
 * chain print, send, delivered and close by status. The only shared state besides one timeout is
 * the UI, so each step assumes the screen the previous one left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Common.DeliveryCommon
{
    /// <summary>
    /// All members are static. The class holds no instance state, so callers pass views in and read
    /// results from the UI through TestContext.ViewManager.
    /// </summary>
    internal class DeliveryCommonOperations
    {
        /// <summary>
        /// Computed once from TestTiming in seconds. It is the longer wait used for the print and
        /// send buttons in PrintDelivery and SendDelivery, instead of the default wait of
        /// WaitForState.
        /// </summary>
        private static readonly TimeSpan IncreasedCrashTimeout = TimeSpan.FromSeconds(TestTiming.IncreasedCrashTimeout);

        /// <summary>
        /// Открытие доставки из списка доставок
        /// </summary>
        /// <param name="deliveryListView">Представление списка доставок</param>
        /// <param name="deliveryNumber">Номер доставки</param>
        public static void OpenDelivery(IDeliveriesListView deliveryListView, int deliveryNumber)
        {
            // The row is matched by Number, not by position. The method then waits for either
            // delivery view, because which one opens depends on the delivery's state; callers that
            // need a particular view wait for it again.
            TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>().lstDeliveries.Click(p => p.Number == deliveryNumber);
            TestContext.ViewManager.WaitForNavigate<IDeliveryEditView, IDeliveryOrderClosedView>();
        }

        /// <summary>
        /// Открытие вкладки заказа в доставке
        /// </summary>
        /// <param name="view">Представление доставки</param>
        public static void OpenDeliveryOrderTab(IView view)
        {
            // Only the two delivery views are handled, and only when their go-to-order button is
            // active. For any other view, or an inactive button, no case matches and nothing is
            // clicked, so the call does nothing instead of failing.
            switch (view)
            {
                case IDeliveryEditView deliveryEditView when deliveryEditView.btnGoToOrder.IsActive:
                    deliveryEditView.btnGoToOrder.Click();
                    break;
                case IDeliveryOrderClosedView deliveryOrderClosedView when deliveryOrderClosedView.btnGoToOrder.IsActive:
                    deliveryOrderClosedView.btnGoToOrder.Click();
                    break;
            }
        }

        /// <summary>
        /// Открытие вкладки данных доставки
        /// </summary>
        /// <param name="view">Представление доставки</param>
        public static void OpenDeliveryDataTab(IView view)
        {
            // Same pattern as OpenDeliveryOrderTab, but the data-tab button has a different name
            // on each view type. An inactive button leaves the view unchanged.
            switch (view)
            {
                case IDeliveryEditView deliveryEditView when deliveryEditView.btnSwitchToDeliveryDataEditOpened.IsActive:
                    deliveryEditView.btnSwitchToDeliveryDataEditOpened.Click();
                    break;
                case IDeliveryOrderClosedView deliveryOrderClosedView when deliveryOrderClosedView.btnSwitchToDeliveryDataEditClosed.IsActive:
                    deliveryOrderClosedView.btnSwitchToDeliveryDataEditClosed.Click();
                    break;
            }
        }

        /// <summary>
        /// Добавление продуктов в заказ
        /// </summary>
        /// <param name="deliveryEditView">Представление открытой доставки</param>
        /// <param name="products">Коллекция продуктов</param>
        public static void AddProducts(IDeliveryEditView deliveryEditView, IEnumerable<NomenclatureItem> products = null)
        {
            // The order tab is opened even when products is null, so a call without products only
            // switches tabs.
            deliveryEditView.OpenDeliveryOrderTab();
            if (products != null)
            {
                // Each product is clicked by Name once per occurrence, so a product repeated in
                // the collection is added that many times. Unlike CreateDelivery, nothing waits
                // between clicks for the amount to change.
                foreach (var item in products) deliveryEditView.lstProducts.Click(item.Name);
            }
        }

    /// <summary>
        /// Создание новой доставки
        /// </summary>
        /// <param name="view">Представление списка доставок</param>
        /// <param name="searchString">Поисковая строка клиента</param>
        /// <param name="products">Коллекция блюд</param>
        /// <returns>Представление доставки</returns>
        public static IDeliveryEditView CreateDelivery(IDeliveriesListView view, string searchString = null, IEnumerable<NomenclatureItem> products = null)
        {
            // Starts a courier delivery. The customer search popup must appear before the delivery
            // editor opens.
            TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>().btnCreateCourierDelivery.Click();
            var clientSelectPopup = TestContext.ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();

            // With a search string, the results must narrow to exactly one customer before the
            // first row is picked and confirmed; zero or several matches keep the wait from
            // passing. Without a search string, a new customer is created instead.
            if (searchString != null)
            {
                clientSelectPopup.txtSearchString.Text = searchString;
                WaitHelper.WaitForState(() => clientSelectPopup.lstItems.Items.Count == 1, "Ожидаем, пока найдётся нужный клиент");
                clientSelectPopup.lstItems.Click(clientSelectPopup.lstItems.Items.ElementAt(0));
                clientSelectPopup.btnOk.Click();
            }
            else clientSelectPopup.btnCreateNew.Click();

            // Both branches end in the edit view, which is returned whether or not products are
            // added.
            var deliveryOrderEdit = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();

            if (products != null)
            {
                // Waiting for the customer name field to hide confirms that the screen has left
                // the customer part before any product is clicked.
                deliveryOrderEdit.OpenDeliveryOrderTab();
                WaitHelper.WaitForEquals(() => deliveryOrderEdit.txtCustomerName.IsVisible, false, "Проверка перехода с экрана клиента на экран заказа");

                foreach (var product in products)
                {
                    // A local function that re-reads the order list on every call. It sums Amount
                    // over rows named like the product and keeps only product rows via OfType, so
                    // other row kinds with the same name add nothing. For a product not yet in the
                    // order it yields 0.
                    decimal AmountItem() =>
                        deliveryOrderEdit.lstOrderItems.Items.Where(p => p.Name == product.Name).OfType<IOrderProductBaseModel>().Sum(p => p.Amount);

                    // Example: a product already in the order with amount 1 gives amountBefore 1,
                    // and the wait passes once the sum reads 2. This confirms each click before
                    // the next product is added.
                    var amountBefore = AmountItem();
                    TestContext.LogService.Info($"Adding product {product.Name}");
                    deliveryOrderEdit.lstProducts.Click(product.Name);
                    WaitHelper.WaitForState(() => AmountItem() > amountBefore, "Wait for product amount increase");
                }
            }

            return deliveryOrderEdit;
        }

        /// <summary>
        /// Создание самовывоза
        /// </summary>
        /// <param name="deliveriesListView">Представление списка доставок</param>
        /// <param name="searchString">Поисковая строка клиента</param>
        /// <returns>Представление доставки</returns>
        public static IDeliveryEditView CreatePickupDelivery(IDeliveriesListView deliveriesListView, string searchString = null)
        {
            // Same flow as CreateDelivery up to the editor, but it starts a self-service delivery
            // and adds no products.
            TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>().btnCreateSelfServiceDelivery.Click();
            var clientSelectPopup = TestContext.ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();

            if (searchString != null)
            {
                clientSelectPopup.txtSearchString.Text = searchString;
                WaitHelper.WaitForState(() => clientSelectPopup.lstItems.Items.Count == 1, "Ожидаем, пока найдётся нужный клиент");
                clientSelectPopup.lstItems.Click(clientSelectPopup.lstItems.Items.ElementAt(0));
                clientSelectPopup.btnOk.Click();
            }
            else clientSelectPopup.btnCreateNew.Click();

            var deliveryOrderEdit = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
            // DateTime.Compare is positive only when now plus 15 minutes is later than the
            // delivery time in the model. Example: at 12:00, a time of 12:10 passes, 12:15 gives 0
            // and fails, and 12:20 fails.
            Assert.Positive(DateTime.Compare(DateTime.Now.AddMinutes(15), deliveryOrderEdit.Model.DateTime), $"Проверка продолжительности самовывозной доставки");
            return deliveryOrderEdit;
        }

        /// <summary>
        /// Выбор типа заказ в доставке
        /// </summary>
        /// <param name="deliveryEditView">Предоставление доставки</param>
        /// <param name="deliveryType">Тип доставки</param>
        public static void ChoiceDeliveryType(IDeliveryEditView deliveryEditView, OrderType deliveryType)
        {
            // The edit view is taken again from the view manager, so the current edit view is
            // used. The order type is then picked in the chooser popup by matching the type's
            // Name.
            deliveryEditView = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
            deliveryEditView.OpenDeliveryDataTab();
            deliveryEditView.btnSelectOrderType.Click();
            TestContext.ViewManager.WaitForNavigate<IChooserPopup>().lstItems.Click(b => b.Name == deliveryType.Name);
        }

        /// <summary>
        /// Печать доставки
        /// </summary>
        /// <param name="view">Представление доставки, где необходимо печать доставки</param>
        /// <param name="deliveryNumber">Номер доставки для последующей печати</param>
        public static void PrintDelivery(IView view, int deliveryNumber = 1)
        {
            // A list view means the delivery is first opened by its number. With any other view,
            // the edit view is simply awaited.
            if (view is IDeliveriesListView deliveryListView) deliveryListView.OpenDelivery(deliveryNumber);
            var deliveryEditView = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();

            // Either print button may be the active one, so the wait accepts both, up to
            // IncreasedCrashTimeout.
            WaitHelper.WaitForState(() => deliveryEditView.btnPrintOrderOpened.IsActive || deliveryEditView.btnPrintOrder.IsActive,
                IncreasedCrashTimeout,
                $"Проверка того, что кнопка {deliveryEditView.btnPrintOrderOpened.Name} или кнопка {deliveryEditView.btnPrintOrder.Name} активна");

            // The Opened variant is preferred; the plain button is clicked only when the Opened
            // one is not active.
            if (deliveryEditView.btnPrintOrderOpened.IsActive) deliveryEditView.btnPrintOrderOpened.Click();
            else deliveryEditView.btnPrintOrder.Click();
            // Printing ends either at the list or at a high-risk customer warning. Only the
            // warning is handled here: its text is checked and OK is pressed, with no further wait
            // for the list afterwards.
            if (TestContext.ViewManager.WaitForNavigate<IDeliveriesListView, ICustomerInBlackListWarningPopup>() is ICustomerInBlackListWarningPopup customerInBlackListWarningPopup)
            {
                Assert.That(customerInBlackListWarningPopup.lblWarningMessage.Text, Does.Contain("» находится в статусе \"высокий риск\"."), "Проверка текста сообщения");
                customerInBlackListWarningPopup.btnOk.Click();
            }
        }

        /// <summary>
        /// Приготовление доставки
        /// </summary>
        /// <param name="deliveryEditView">Представление доставки</param>
        public static void CookedDelivery(IDeliveryEditView deliveryEditView)
        {
            // The edit view is re-fetched like in ChoiceDeliveryType. The cooked button variant is
            // chosen as elsewhere, and the method waits until the deliveries list is shown again.
            deliveryEditView = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
            if (deliveryEditView.btnCookedOrderOpened.IsActive) deliveryEditView.btnCookedOrderOpened.Click();
            else deliveryEditView.btnCookedOrder.Click();
            TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// Отправка доставки
        /// </summary>
        /// <param name="view">Представление отправки доставки</param>
        /// <param name="payOrder">Оплата заказ</param>
        /// <param name="choiceCourier">Выбор курьера</param>
        public static void SendDelivery(IView view, bool payOrder = false, bool choiceCourier = true)
        {
            // Case order matters. For the closed-order view, the guarded case with
            // btnSendDeliveryClosed active must come before the unguarded one, which catches the
            // rest and clicks the plain button. The edit view instead waits up to
            // IncreasedCrashTimeout for either send button.
            switch (view)
            {
                case IDeliveryEditView deliveryEditView:
                    WaitHelper.WaitForState(() => deliveryEditView.btnSendDeliveryOpened.IsActive || deliveryEditView.btnSendDelivery.IsActive,
                        IncreasedCrashTimeout,
                        $"Проверка того, что кнопка {deliveryEditView.btnSendDeliveryOpened.Name} или кнопка {deliveryEditView.btnSendDelivery.Name} активна");
                    if (deliveryEditView.btnSendDeliveryOpened.IsActive) deliveryEditView.btnSendDeliveryOpened.Click();
                    else deliveryEditView.btnSendDelivery.Click();
                    break;
                case IDeliveryOrderClosedView view_closed when view_closed.btnSendDeliveryClosed.IsActive:
                    view_closed.btnSendDeliveryClosed.Click();
                    break;
                case IDeliveryOrderClosedView view_closed:
                    view_closed.btnSendDelivery.Click();
                    break;
            }

            // Sending can lead to payment, straight back to the list, or to the courier search
            // popup. This first wait only confirms that one of them has appeared.
            TestContext.ViewManager.WaitForNavigate<IPaymentView, IDeliveriesListView, IStringSearchCourierPopup>();
            
            // Payment is made only when payOrder is set and the payment screen is actually
            // current; PayOrder(true) is called on it.
            if (payOrder && TestContext.ViewManager.GetCurrentView<IView>() is IPaymentView)
            {
                TestContext.ViewManager.WaitForNavigate<IPaymentView>().PayOrder(true);
            }

            // Landing on the list means no courier step is shown, so the method ends there.
            // Otherwise the courier popup is current.
            if (TestContext.ViewManager.WaitForNavigate<IStringSearchCourierPopup, IDeliveriesListView>() is IDeliveriesListView) return;
            // With choiceCourier, the courier is searched by the admin user's name and the search
            // must give exactly one row before it is clicked. Without choiceCourier, the popup is
            // cancelled and no courier is chosen.
            if (choiceCourier)
            {
                var courierSearchString = TestContext.ViewManager.GetCurrentView<IStringSearchCourierPopup>();
                courierSearchString.txtSearchString.Text = Users.Admin.Name;
                WaitHelper.WaitForEquals(() => courierSearchString.lstItems.Items.Count,
                    1,
                    "Ожидаем результатов поиска. Проверяем, что найден только один курьер");
                courierSearchString.lstItems.Click(courierSearchString.lstItems.Items.ElementAt(0));
            }
            else
                TestContext.ViewManager.WaitForNavigate<IStringSearchCourierPopup>().btnCancel.Click();
        }

        /// <summary>
        /// Доставка доставленного заказа
        /// </summary>
        /// <param name="deliveryOrderClosed">Представление доставленного заказа</param>
        public static void DeliveredDelivery(IDeliveryOrderClosedView deliveryOrderClosed)
        {
            // The Closed button variant is preferred, with the plain one as fallback. The
            // date-time popup that follows is confirmed with whatever value it shows, then the
            // list is awaited.
            if (deliveryOrderClosed.btnDeliveredClosed.IsActive) deliveryOrderClosed.btnDeliveredClosed.Click();
            else deliveryOrderClosed.btnDelivered.Click();
            TestContext.ViewManager.WaitForNavigate<IDateTimePopup>().btnOk.Click();
            TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// Закрытие доставки
        /// </summary>
        /// <param name="view">Представление закрытия доставки</param>
        public static void CloseDelivery(IView view)
        {
            // Each view type has a guarded case for its state-specific close button, followed by
            // an unguarded fallback to btnClose; swapping the two would let the fallback catch
            // every case. Other view types click nothing but still reach the wait below.
            switch (view)
            {
                case IDeliveryEditView deliveryEditView when deliveryEditView.btnCloseOpened.IsActive:
                    deliveryEditView.btnCloseOpened.Click();
                    break;
                case IDeliveryEditView deliveryEditView:
                    deliveryEditView.btnClose.Click();
                    break;
                case IDeliveryOrderClosedView deliveryOrderClosedView when deliveryOrderClosedView.btnCloseClosed.IsActive:
                    deliveryOrderClosedView.btnCloseClosed.Click();
                    break;
                case IDeliveryOrderClosedView deliveryOrderClosedView:
                    deliveryOrderClosedView.btnClose.Click();
                    break;
            }
            
            // CrashTimeout bounds the wait for whatever screen follows the close click.
            var timeout = TimeSpan.FromSeconds(TestTiming.CrashTimeout);

            // Closing can end on the list, a date-time popup, payment, or a permission request.
            // Only the date-time popup is answered here, by OK and a wait for the list; payment
            // and permission screens are left for the caller.
            if (TestContext.ViewManager.WaitForNavigate<IDeliveriesListView, IDateTimePopup, IPaymentView, IPermissionPopup>(timeout) is IDateTimePopup deliveryPopup)
            {
                deliveryPopup.btnOk.Click();
                TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>();
            }
        }

        /// <summary>
        /// Изменения статуса доставки вручную
        /// </summary>
        /// <param name="deliveryListView">Представление списка доставок</param>
        /// <param name="statusList">Статусы, которые необходимо будет получить</param>
        /// <param name="deliveryNumber">Номер доставки</param>
        /// <param name="deliveryType">Тип доставки</param>

        public static void ChangeDeliveryStatus(IDeliveriesListView deliveryListView, IEnumerable<DeliveryStatus> statusList, int deliveryNumber, OrderType deliveryType)
        {
            // The list view is re-fetched from the view manager before its rows are read.
            deliveryListView = TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>();
           
            // The wanted delivery must be the last row. The wait passes only when that row's
            // Number equals deliveryNumber, so a newer delivery listed after it keeps the wait
            // from passing.
            WaitHelper.WaitForEquals(() => deliveryListView.lstDeliveries.Items.Last().Number, deliveryNumber, "Проверяем наличие в списке нужной доставки" );
            deliveryListView.OpenDelivery(deliveryNumber);

            // ExtraCrashTimeout bounds the return to the list after print and close.
            // PaymentTimeout bounds the send step, which may pass through payment.
            var timeoutDateTimePopup = TimeSpan.FromSeconds(TestTiming.ExtraCrashTimeout);
            var timeout = TimeSpan.FromSeconds(TestTiming.PaymentTimeout);

            // Each entry names the state the delivery is in, and its case performs the action that
            // moves it on, so statuses must be listed in the order the delivery passes through
            // them. Example for a courier delivery: NotPrinted, InProcess, Sent, Delivered prints,
            // sends, marks delivered and closes.
            foreach (var status in statusList)
            {
                // Most steps end on the list, so the delivery is reopened by number before the
                // next one. On the first pass it was just opened and is left as is.
                if (TestContext.ViewManager.GetCurrentView<IView>() is IDeliveriesListView) deliveryListView.OpenDelivery(deliveryNumber);

                switch (status)
                {
                    case DeliveryStatus.NotPrinted:
                        var deliveryToPrint = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
                        deliveryToPrint.PrintDelivery();
                        TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>(timeoutDateTimePopup);
                        break;
                    case DeliveryStatus.InProcess:
                        var deliveryToSend = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
                        // A self-service delivery is closed directly at InProcess. Other types are
                        // sent without payment and without choosing a courier, then the payment
                        // view or the list is awaited.
                        if (deliveryType == OrderTypes.DeliverySelfService) deliveryToSend.CloseDelivery();
                        else
                        {
                            deliveryToSend.SendDelivery(false, false);
                            TestContext.ViewManager.WaitForNavigate<IPaymentView, IDeliveriesListView>(timeout);
                        }
                        break;
                    case DeliveryStatus.Sent:
                        // Sent expects the closed-order view. It is marked delivered and the list
                        // is awaited again before the next status.
                        TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().DeliveredDelivery();
                        TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>();
                        break;
                    case DeliveryStatus.Delivered:
                        TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CloseDelivery();
                        TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>(timeoutDateTimePopup);
                        break;
                    // Any status outside the four handled ones throws a plain Exception, which
                    // stops the test.
                    default:
                        throw new Exception();
                }
            }
        }

        /// <summary>
        /// Выбор курьера для доставки
        /// </summary>
        /// <param name="deliveryEditView">Вид редактирования доставки</param>
        /// <param name="courier">Курьер</param>
        public static void SelectCourier(IDeliveryEditView deliveryEditView, User courier)
        {
            // The courier is chosen from the data tab. The search by the courier's Name must
            // return exactly one row, and clicking it returns to the edit view, which is awaited.
            deliveryEditView.OpenDeliveryDataTab();
            deliveryEditView.btnSelectCourier.Click();
            var courierSearchString = TestContext.ViewManager.WaitForNavigate<IStringSearchCourierPopup>();
            courierSearchString.txtSearchString.Text = courier.Name;

            WaitHelper.WaitForEquals(() => courierSearchString.lstItems.Items.Count, 1, "Ожидаем результатов поиска. Проверяем, что найден только один курьер");
            courierSearchString.lstItems.Click(courierSearchString.lstItems.Items.ElementAt(0));
            TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
        }

        /// <summary>
        /// Сохранение доставки
        /// </summary>
        /// <param name="deliveryEditView">Вид редактирования доставки</param>
        /// <param name="applyDiscount">Пересчитать доставку?</param>
        public static void SaveDelivery(IDeliveryEditView deliveryEditView, bool applyDiscount = false)
        {
            // The Opened apply button is clicked at once if it is active. Otherwise the plain one
            // is awaited until active and then clicked.
            if (deliveryEditView.btnApplyOpened.IsActive) deliveryEditView.btnApplyOpened.Click();
            else
            {
                WaitHelper.WaitForState(() => deliveryEditView.btnApply.IsActive,
                    $"Проверка того, что кнопка {deliveryEditView.btnApply.Name} активна");
                deliveryEditView.btnApply.Click();
            }
            // With applyDiscount, the confirmation popup is answered Yes and the admin card is
            // swiped for the authorization that follows. The list is awaited in both cases.
            if (applyDiscount)
            {
                TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnYes.Click();
                TestContext.SlideCardService.Auth(Users.Admin.Card);   
            }
            TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// Заполнение информации о клиенте в доставке через клавиатуру
        /// </summary>
        /// <param name="deliveryEditView">Вид редактирования доставки</param>
        /// <param name="name">Имя</param>
        /// <param name="surname">Фамилия</param>
        /// <param name="phone">Телефон</param>
        /// <param name="card">Карта</param>
        /// <param name="other">Комментарий</param>
        /// <param name="email">Электронная почта</param>
        /// <param name="birthDate">День рождения</param>
        /// <param name="gender">Пол</param>
        public static void FillDeliveryClientInfoByKeyboard(IDeliveryEditView deliveryEditView, string name = null,
            string surname = null, string phone = null, string card = null,  string other = null, string email = null, string birthDate = null, string gender = null)
        {

            // The data tab is opened and the on-screen keyboard checkbox is set, so each field
            // button below brings up a keyboard popup that FillVirtualKeyboard fills.
            deliveryEditView.OpenDeliveryDataTab();
            deliveryEditView.chkKeyboard.IsChecked = true;
            // Every other field is nested under name, so when name is null nothing is filled even
            // if other arguments are given.
            if (name != null)
            {
                deliveryEditView.btnCustomerName.Click();
                deliveryEditView.FillVirtualKeyboard(name);
                if (surname != null)
                {
                    deliveryEditView.btnCustomerSurname.Click();
                    deliveryEditView.FillVirtualKeyboard(surname);
                }
                if (phone != null)
                {
                    // The phone goes through its own phone keyboard popup. Its model value is set
                    // directly rather than typed, then confirmed with OK.
                    deliveryEditView.btnCustomerPhone.Click();
                    var phoneKeyboardPopup = TestContext.ViewManager.WaitForNavigate<IPhoneKeyboardPopup>();
                    phoneKeyboardPopup.Model.Phone = phone;
                    phoneKeyboardPopup.btnOk.Click();
                }
                if (card != null)
                {
                    deliveryEditView.btnCustomerCardNumber.Click();
                    deliveryEditView.FillVirtualKeyboard(card);
                }
                if (other != null)
                {
                    deliveryEditView.btnCustomerComments.Click();
                    deliveryEditView.FillVirtualKeyboard(other);
                }
                if (email != null)
                {
                    // Email is in an additional-info popup with its own keyboard checkbox. That
                    // popup's email button opens the keyboard that FillVirtualKeyboard fills, and
                    // the popup is confirmed after that.
                    deliveryEditView.btnCustomerAdditionalInfo.Click();
                    var customerAdditionalInfoEditPopup = TestContext.ViewManager.WaitForNavigate<ICustomerAdditionalInfoEditPopup>();
                    customerAdditionalInfoEditPopup.chkKeyboard.IsChecked = true;
                    customerAdditionalInfoEditPopup.btnCustomerEmail.Click();
                    deliveryEditView.FillVirtualKeyboard(email);
                    customerAdditionalInfoEditPopup.btnOk.Click();
                }
            }
        }

        /// <summary>
        /// Заполнение информации о адресе в доставке через клавиатуру
        /// </summary>
        /// <param name="deliveryEditView">Вид редактирования доставки</param>
        /// <param name="street">Улица</param>
        /// <param name="house">Номер дома</param>
        /// <param name="entrance">Номер подъезда</param>
        /// <param name="building">Номер корпуса</param>
        /// <param name="floor">Номер этажа</param>
        /// <param name="flat">Номер квартиры</param>
        /// <param name="doorphone">Код от домофона</param>
        /// <param name="addressComment">Комментарий к адресу</param>
        public static void FillDeliveryAddressInfoByKeyboard(IDeliveryEditView deliveryEditView, string street = null,
            string house = null, string entrance = null, string building = null, string floor = null,
            string flat = null, string doorphone = null, string addressComment = null)
        {

            // Uses the same keyboard setup as the client info method. Here each field is
            // independent, so any subset of arguments can be given.
            deliveryEditView.OpenDeliveryDataTab();
            deliveryEditView.chkKeyboard.IsChecked = true;
            if (street != null)
            {
                // The street is created as a new entry through the search popup's create button,
                // not picked from existing ones. The street edit popup needs its own keyboard
                // checkbox set before its name button is clicked, and OK returns to the editor.
                deliveryEditView.btnCustomerAddressSelect.Click();
                TestContext.ViewManager.WaitForNavigate<IStringSearchStreetPopup>().btnCreateNew.Click();
                var streetEditPopup = TestContext.ViewManager.WaitForNavigate<IStreetEditPopup>();
                streetEditPopup.chkKeyboard.IsChecked = true;
                streetEditPopup.btnStreetName.Click();
                deliveryEditView.FillVirtualKeyboard(street);
                streetEditPopup.btnOk.Click();
            }
            if (house != null)
            {
                deliveryEditView.btnHouse.Click();
                deliveryEditView.FillVirtualKeyboard(house);
            }
            if (entrance != null)
            {
                deliveryEditView.btnEntrance.Click();
                deliveryEditView.FillVirtualKeyboard(entrance);
            }
            if (building != null)
            {
                deliveryEditView.btnBuilding.Click();
                deliveryEditView.FillVirtualKeyboard(building);
            }
            if (floor != null)
            {
                deliveryEditView.btnFloor.Click();
                deliveryEditView.FillVirtualKeyboard(floor);
            }
            if (flat != null)
            {
                deliveryEditView.btnFlat.Click();
                deliveryEditView.FillVirtualKeyboard(flat);
            }
            if (doorphone != null)
            {
                deliveryEditView.btnDoorphone.Click();
                deliveryEditView.FillVirtualKeyboard(doorphone);
            }
            if (addressComment != null)
            {
                deliveryEditView.btnAddressComments.Click();
                deliveryEditView.FillVirtualKeyboard(addressComment);
            }
        }

        /// <summary>
        /// Добавление комментария к доставке через клавиатуру 
        /// </summary>
        /// <param name="deliveryEditView">Представление редактирования доставки</param>
        /// <param name="orderComment">Коментарий к заказу</param>
        public static void AddDeliveryOrderCommentByKeyboard(IDeliveryEditView deliveryEditView, string orderComment)
        {
            // The data tab and keyboard checkbox come first, so that the comment button opens the
            // keyboard that receives orderComment.
            deliveryEditView.OpenDeliveryDataTab();
            deliveryEditView.chkKeyboard.IsChecked = true;
            deliveryEditView.btnComments.Click();
            deliveryEditView.FillVirtualKeyboard(orderComment);
        }

        /// <summary>
        /// Добавление гостя через попап скидок
        /// </summary>
        /// <param name="deliveryEditView">Представление редактирования доставки</param>
        public static void AddGuestByDiscountPopup(IDeliveryEditView deliveryEditView)
        {
            // The discounts button is on the order tab. The discounts popup is awaited again
            // before OK, so the instance shown after adding the guest is the one confirmed.
            deliveryEditView.OpenDeliveryOrderTab();
            deliveryEditView.btnDiscounts.Click();
            TestContext.ViewManager.WaitForNavigate<IDiscountsPopup>().btnAddDeliveryGuest.Click();
            TestContext.ViewManager.WaitForNavigate<IDiscountsPopup>().btnOK.Click();
        }

        /// <summary>
        /// Возврат неотпечатанного заказа в доставке
        /// </summary>
        /// <param name="deliveryEditView">Представление редактирования доставки</param>
        public static void ReturnNotPrintedOrder(IDeliveryEditView deliveryEditView)
        {
            // Waits for the edit view before its cancel buttons are read, then picks the Opened
            // variant if it is active.
            TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
            if (deliveryEditView.btnCancelOrderOpened.IsActive) deliveryEditView.btnCancelOrderOpened.Click();
            else deliveryEditView.btnCancelOrder.Click();

            // The confirmation text must contain the delete-delivery prefix. OK then requires a
            // card authorization, after which the first cancel cause in the list is chosen and
            // confirmed.
            var deliveryPopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(deliveryPopup.Model.Message.Contains("Подтвердите удаление доставки № "), "Проверка текста сообщения о подтверждении удаления доставки.");
            deliveryPopup.btnOK.Click();

            TestContext.SlideCardService.Auth();

            var chooseCancelPopup = TestContext.ViewManager.WaitForNavigate<IChooseCancelCauseTypePopup>();
            chooseCancelPopup.lstRemovalTypes.Click(chooseCancelPopup.lstRemovalTypes.Items.ElementAt(0));
            chooseCancelPopup.btnOk.Click();
        }

        /// <summary>
        /// Удаление неотпечатанных блюд
        /// </summary>
        /// <param name="view">Представление</param>
        public static void DeleteNotPrintedDishes(IView view)
        {
            // Only the edit view is handled; for other views nothing happens.
            switch (view)
            {
                case IDeliveryEditView deliveryEditView:
                {
                    deliveryEditView.OpenDeliveryOrderTab();

                    // The loop counts rows of the list control but selects through the model's
                    // order items, so it relies on both holding the same rows in the same order.
                    // Rows whose name contains the comment marker are skipped, and the rest are
                    // all selected before a single delete click.
                    for (var i = 0; i < deliveryEditView.lstOrderItems.Items.Count; i++)
                    {
                        if (!deliveryEditView.Model.Order.Items.ElementAt(i).Name.Contains("Комментарий")) deliveryEditView.lstOrderItems.Select(deliveryEditView.Model.Order.Items.ElementAt(i));
                    }
                    deliveryEditView.btnDelete.Click();
                    break;
                }
            }
        }

        /// <summary>
        /// Возврат отпечатанного на фискальнике заказа
        /// </summary>
        /// <param name="deliveryEditView">Представление редактирования доставки</param>
        /// <param name="deleteOrder">True - удалить заказ; False - оставить заказ</param>
        public static void ReturnPrintedOrder(IDeliveryEditView deliveryEditView, bool deleteOrder)
        {
            deliveryEditView.OpenDeliveryOrderTab();

            // Selection works the same as in DeleteNotPrintedDishes. For a printed order, delete
            // asks for a removal type chosen by name, with the comment "Test", followed by a card
            // authorization.
            for (var i = 0; i < deliveryEditView.lstOrderItems.Items.Count; i++)
            {
                if (!deliveryEditView.Model.Order.Items.ElementAt(i).Name.Contains("Комментарий")) deliveryEditView.lstOrderItems.Select(deliveryEditView.Model.Order.Items.ElementAt(i));
            }
            
            deliveryEditView.btnDelete.Click();
            // The removal popup is fetched again for every action, so each step targets the
            // instance currently shown.
            TestContext.ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().lstRemovalTypes.Click(p => p.Name == "Без списания");
            TestContext.ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().btnComment.Click();
            TestContext.ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().txtComment.Text = "Test";
            TestContext.ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().btnOk.Click();
            TestContext.SlideCardService.Auth();

            // WaitForView with TryTimeout is used because the popup may not appear; a null result
            // ends the method. The asserted text shows that the popup comes when every dish has
            // been removed.
            var orderDeletePopup = TestContext.ViewManager.WaitForView<IMessagePopup>(TimeSpan.FromSeconds(TestTiming.TryTimeout));

            if (orderDeletePopup != null)
            {
                Assert.AreEqual("Из заказа удалены все блюда. Удалить заказ?", orderDeletePopup.Model.Message, "Проверка текста сообщения об удалении доставки.");

                // Yes deletes the whole order and then requires a cancel cause chosen by name. No
                // keeps the now-empty order.
                if (deleteOrder)
                {
                    TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnYes.Click();

                    TestContext.ViewManager.WaitForNavigate<IChooseCancelCauseTypePopup>().lstRemovalTypes.Click(p => p.Name == "Отказ клиента");

                    TestContext.ViewManager.WaitForNavigate<IChooseCancelCauseTypePopup>().btnOk.Click();
                }
                else TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnNo.Click();
            }
        }

        /// <summary>
        /// Удаление отпечатанного на фискальнике заказа в доставке
        /// </summary>
        /// <param name="deliveryOrderClosedView">Представление выполненной доставки.</param>
        public static void CancelDelivery(IDeliveryOrderClosedView deliveryOrderClosedView)
        {
            // The Closed cancel button is preferred, with the plain one as fallback.
            if (deliveryOrderClosedView.btnCancelOrderClosed.IsActive) deliveryOrderClosedView.btnCancelOrderClosed.Click();
            else deliveryOrderClosedView.btnCancelOrder.Click();

            var deliveryPopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
            // Both checks must pass: one for the deletion prompt with the number, and one for the
            // note that payment is refunded and prepayments removed.
            Assert.That(deliveryPopup.Model.Message, Does.Contain("Подтвердите удаление доставки № "), "Проверка текста сообщения о удалении доставки.");
            Assert.That(deliveryPopup.Model.Message, Does.Contain("В процессе удаления заказа будет выполнен возврат оплаты и автоматически удалены все предоплаты."), "Проверка текста сообщения о нулевой сумме платежа.");
            deliveryPopup.btnOK.Click();

            // Two card authorizations happen: one after confirming, and one after the removal
            // type.
            TestContext.SlideCardService.Auth();

            // The cancel cause comes first, then the removal type popup. Both are chosen by name
            // and get the comment "Test".
            TestContext.ViewManager.WaitForNavigate<IChooseCancelCauseTypePopup>().lstRemovalTypes.Click(p => p.Name == "Отказ клиента");
            TestContext.ViewManager.WaitForNavigate<IChooseCancelCauseTypePopup>().btnComment.Click();
            TestContext.ViewManager.WaitForNavigate<IChooseCancelCauseTypePopup>().txtComment.Text = "Test";
            TestContext.ViewManager.WaitForNavigate<IChooseCancelCauseTypePopup>().btnOk.Click();
            TestContext.ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().lstRemovalTypes.Click(p => p.Name == "Без списания");
            TestContext.ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().btnComment.Click();
            TestContext.ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().txtComment.Text = "Test";
            TestContext.ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().btnOk.Click();
            TestContext.SlideCardService.Auth();
        }

        /// <summary>
        /// Выход из доставки
        /// </summary>
        /// <param name="view">Вид</param>
        /// <param name="isSave">True - сохранить; False - не сохранять</param>
        public static void ExitFromDelivery(IView view, bool isSave)
        {
            switch (view)
            {
                case IDeliveryEditView deliveryEditView:
                    {
                        // The cancel button variant is chosen as elsewhere. The message popup is
                        // checked with GetCurrentView right after the click, not awaited, so it
                        // counts only if it is already current; if no popup is shown, the method
                        // returns without waiting for the list.
                        if (deliveryEditView.btnCancelOpened.IsActive) deliveryEditView.btnCancelOpened.Click();
                        else deliveryEditView.btnCancel.Click();

                        if (TestContext.ViewManager.GetCurrentView<IView>() is IMessagePopup)
                        {
                            // Yes saves the changes and No discards them; both paths then wait for
                            // the list.
                            if (isSave)
                            {
                                TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnYes.Click();
                                TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>();
                            }
                            else
                            {
                                TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnNo.Click();
                                TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>();
                            }
                        }
                        break;
                    }
                // The closed-order view gets no save prompt here: its cancel button is clicked and
                // the method returns.
                case IDeliveryOrderClosedView deliveryOrderClosedView when deliveryOrderClosedView.btnCancelClosed.IsActive: 
                    deliveryOrderClosedView.btnCancelClosed.Click();
                    break;
                case IDeliveryOrderClosedView deliveryOrderClosedView:
                    deliveryOrderClosedView.btnCancel.Click();
                    break;
            }
        }

        /// <summary>
        /// Закрытие доставки очень БЫСТРОЙ кликабельной последовательностью
        /// </summary>
        /// <param name="deliveryListView">Представление списка доставок</param>
        /// <param name="deliveryNumber">Номер доставки</param>
        /// <param name="deliveryType">Тип доставки</param>
        public static void CloseDeliveryFast(IDeliveriesListView deliveryListView, int deliveryNumber, OrderType deliveryType)
        {
            // Starts like ChangeDeliveryStatus, but the starting status is read from the edit
            // view's model. The loop then advances its own copy until the close step sets exit to
            // 1. Example: a courier delivery read as InProcess takes three passes: send, mark
            // delivered, close. The delivery must open in the edit view.
            deliveryListView = TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>();

            WaitHelper.WaitForEquals(() => deliveryListView.lstDeliveries.Items.Last().Number, deliveryNumber, "Проверяем наличие в списке нужной доставки");
            deliveryListView.OpenDelivery(deliveryNumber);

            var deliveryStatus = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().Model.Delivery.Status;

            // Returns to the list after print and close wait up to CrashTimeout; sending waits up
            // to PaymentTimeout.
            var timeoutDateTimePopup = TimeSpan.FromSeconds(TestTiming.CrashTimeout);
            var timeout = TimeSpan.FromSeconds(TestTiming.PaymentTimeout);
            var exit = 0;

            while (exit == 0)
            {
                // Steps that end on the list are followed by reopening the delivery by number at
                // the top of the next pass.
                if (TestContext.ViewManager.GetCurrentView<IView>() is IDeliveriesListView) deliveryListView.OpenDelivery(deliveryNumber);

                switch (deliveryStatus)
                {
                    case DeliveryStatus.NotPrinted:
                        TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().PrintDelivery();
                        deliveryStatus = DeliveryStatus.InProcess;
                        TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>(timeoutDateTimePopup);
                        break;
                    case DeliveryStatus.InProcess:
                        var editView = TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
                        // A self-service delivery is closed instead of sent, but the status still
                        // moves to Sent, so the next pass expects the closed-order view to mark it
                        // delivered.
                        if (deliveryType == OrderTypes.DeliverySelfService) editView.CloseDelivery();
                        else
                        {
                            editView.SendDelivery(false, false);
                            TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>(timeout);
                        }
                        deliveryStatus = DeliveryStatus.Sent;
                        break;
                    case DeliveryStatus.Sent:
                        // No explicit wait for the list here; the next pass reopens the delivery
                        // if the list is current.
                        TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().DeliveredDelivery();
                        deliveryStatus = DeliveryStatus.Delivered;
                        break;
                    case DeliveryStatus.Delivered:
                        TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CloseDelivery();
                        TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>(timeoutDateTimePopup);
                        exit = 1;
                        break;
                    // A status outside the four handled ones throws. Because the local status
                    // changes only in the cases above, an unknown starting status throws on the
                    // first pass.
                    default:
                        throw new Exception();
                }
            }
        }

        /// <summary>
        /// Возврат доставки
        /// </summary>
        /// <param name="deliveriesListView">Представление списка доставок</param>
        /// <param name="deliveryNumber">Номер доставки</param>
        public static void ReturnDelivery(IDeliveriesListView deliveriesListView, int deliveryNumber)
        {
            // Closed deliveries are shown first so that the closed delivery appears in the list
            // and can be opened by number.
            deliveriesListView.chkShowClosed.IsChecked = true;
            deliveriesListView.OpenDelivery(deliveryNumber);

            TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().btnGoToOrder.Click();
            // Partial storno goes through a confirmation and a permission popup, which is answered
            // by a card authorization. The edit view then opens, awaited up to ExtraCrashTimeout,
            // and the order tab is selected.
            TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().btnPartialStorno.Click();
            TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnOK.Click();
            TestContext.ViewManager.WaitForNavigate<IPermissionPopup>();
            TestContext.SlideCardService.Auth();

            TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>(TimeSpan.FromSeconds(TestTiming.ExtraCrashTimeout)).btnGoToOrder.Click();
        }

        /// <summary>
        /// Заполнение информации через виртуальную клавиатуру
        /// </summary>
        /// <param name="view">Вид</param>
        /// <param name="text">Текст</param>
        public static void FillVirtualKeyboard(IView view, string text)
        {
            // A preceding click must already have opened the keyboard popup. The whole text is
            // assigned to its input in one step, not typed key by key, and then confirmed.
            var keyboard = TestContext.ViewManager.WaitForNavigate<IKeyboardPopup>();
            keyboard.txtInput.Text = text;
            keyboard.btnOk.Click();
        }

        /// <summary>
        /// Печать чека для доставки
        /// </summary>
        /// <param name="view">Представление открытого заказа</param>
        public static void PrintDeliveryBill(IView view)
        {
            // Here the plain print-bill button is preferred, and the Opened or Closed variant is
            // the fallback.
            switch (view)
            {
                case IDeliveryEditView deliveryEditView:
                {
                    if (deliveryEditView.btnPrintDeliveryBill.IsActive) deliveryEditView.btnPrintDeliveryBill.Click();
                    else deliveryEditView.btnPrintDeliveryBillOpened.Click();

                    // Printing may require permission. After waiting for either the view or the
                    // permission popup, the current view decides whether a card authorization is
                    // needed before the delivery view is awaited again.
                    TestContext.ViewManager.WaitForNavigate<IDeliveryEditView, IPermissionPopup>();

                    if (TestContext.ViewManager.GetCurrentView<IView>() is IPermissionPopup)
                    {
                        TestContext.SlideCardService.Auth();
                        TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
                    }
                    break;
                }
                case IDeliveryOrderClosedView deliveryOrderClosedView:
                {
                    if (deliveryOrderClosedView.btnPrintDeliveryBill.IsActive) deliveryOrderClosedView.btnPrintDeliveryBill.Click();
                    else deliveryOrderClosedView.btnPrintDeliveryBillClosed.Click();

                    TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView, IPermissionPopup>();

                    if (TestContext.ViewManager.GetCurrentView<IView>() is IPermissionPopup)
                    {
                        TestContext.SlideCardService.Auth();
                        TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Установка проблем в доставке
        /// </summary>
        /// <param name="view">Представление</param>
        /// <param name="chkProblem">Проблемная доставка?</param>
        /// <param name="problemComment">Комментарий к проблеме</param>
        public static void SetDeliveryProblem(IView view, bool chkProblem = true, string problemComment = null)
        {
            // The problem button variant is chosen per view type. Other views click nothing, yet
            // the problem popup is still awaited below.
            switch (view)
            {
                case IDeliveryEditView deliveryEditView:
                    {
                        if (deliveryEditView.btnProblemOpened.IsActive) deliveryEditView.btnProblemOpened.Click();
                        else deliveryEditView.btnProblem.Click();
                        break;
                    }
                case IDeliveryOrderClosedView deliveryOrderClosedView:
                    {
                        if (deliveryOrderClosedView.btnProblemClosed.IsActive) deliveryOrderClosedView.btnProblemClosed.Click();
                        else deliveryOrderClosedView.btnProblem.Click();
                        break;
                    }
            }

            var deliveryProblemPopup = TestContext.ViewManager.WaitForNavigate<IDeliveryProblemPopup>();

            // The checkbox is set explicitly both ways, so the result does not depend on its
            // earlier state. The comment is written only when given, leaving the existing text
            // otherwise, and either delivery view is awaited after OK.
            if (chkProblem) deliveryProblemPopup.chkProblem.IsChecked = true;
            else deliveryProblemPopup.chkProblem.IsChecked = false;
            if (problemComment != null) deliveryProblemPopup.txtComment.Text = problemComment;

            deliveryProblemPopup.btnOk.Click();
            TestContext.ViewManager.WaitForNavigate<IDeliveryEditView, IDeliveryOrderClosedView>();
        }

        /// <summary>
        /// Установка/Возврат 'красного' клиента в доставке
        /// </summary>
        /// <param name="view">Представление доставки</param>
        /// <param name="chkInBlackList">Клиент в чёрном списке?</param>
        /// <param name="Comment">Комментарий к красному клиенту</param>
        public static void SetDelivery_BlackList(IView view, bool chkInBlackList = true, string Comment = null)
        {
            switch (view)
            {
                case IDeliveryEditView deliveryEditView:
                {
                    // The black list button is on the data tab.
                    deliveryEditView.OpenDeliveryDataTab();
                    deliveryEditView.btnBlackListInfo.Click();
                    break;
                }
                case IDeliveryOrderClosedView deliveryOrderClosedView:
                {
                    // The closed-order view also opens its data tab first, as the edit view does.
                    deliveryOrderClosedView.OpenDeliveryDataTab();
                    deliveryOrderClosedView.btnBlackListInfo.Click();
                    break;
                }
            }

            var customerBlackListInfoEditPopup = TestContext.ViewManager.WaitForNavigate<ICustomerBlackListInfoEditPopup>();

            // As in SetDeliveryProblem, the checkbox is set explicitly either way and the comment
            // is written only when not null. Either delivery view is awaited after OK.
            if (chkInBlackList) customerBlackListInfoEditPopup.chkInBlackList.IsChecked = true;
            else customerBlackListInfoEditPopup.chkInBlackList.IsChecked = false;
            if (Comment != null) customerBlackListInfoEditPopup.txtComment.Text = Comment;

            customerBlackListInfoEditPopup.btnOk.Click();
            TestContext.ViewManager.WaitForNavigate<IDeliveryEditView, IDeliveryOrderClosedView>();
        }

        /// <summary>
        /// Проверка того, что доставка не открылась в табе открытых (если закрылась или не была создана по причине некорректного ввода информации)
        /// </summary>
        /// <param name="deliveryListView">Представление списка доставок</param>
        /// <param name="deliveryNumber">Номер доставки</param>
        public static void CheckDeliveryIsNotOpened(IDeliveriesListView deliveryListView, int deliveryNumber)
        {
            TestContext.ViewManager.WaitForNavigate<IDeliveriesListView>();
            // Unchecking both filters leaves only open deliveries in the list. The wait passes
            // once no row has the given number.
            deliveryListView.chkShowClosed.IsChecked = false;
            deliveryListView.chkShowCancelled.IsChecked = false;
            WaitHelper.WaitForEquals(
                () => deliveryListView.lstDeliveries.Items.Count(p => p.Number == deliveryNumber),0, "Проверяем, что доставки нет в списке открытых");
        }

        /// <summary>
        /// Нажатие на кнопку замка/разблокировать UI. 
        /// </summary>
        /// <param name="view">Представление доставки</param>
        public static void Delivery_btnLockClick(IView view)
        {
            switch (view)
            {
                case IDeliveryEditView deliveryEditView:
                {
                    // The lock-order button is preferred over lock-UI on both delivery views. The
                    // list view has a single lock button, and other views click nothing.
                    if (deliveryEditView.btnLockOrder.IsActive) deliveryEditView.btnLockOrder.Click();
                    else deliveryEditView.btnLockUI.Click();
                    break;
                }
                case IDeliveryOrderClosedView deliveryOrderClosedView:
                {
                    if (deliveryOrderClosedView.btnLockOrder.IsActive) deliveryOrderClosedView.btnLockOrder.Click();
                    else deliveryOrderClosedView.btnLockUI.Click();
                    break;
                }
                case IDeliveriesListView deliveriesListView: 
                    deliveriesListView.btnLock.Click();
                    break;
            }
        }

    }
}
