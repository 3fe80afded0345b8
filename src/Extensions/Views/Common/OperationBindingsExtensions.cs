using System;
using System.Collections.Generic;
using System.Diagnostics;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common
{
    /// <summary>
    /// Extension methods that let tests call operations straight on a screen view. Each one rejects
    /// a null view with ArgumentNullException before doing any work. The routines it hands off to
    /// receive only views that have passed this check.
    /// </summary>
    public static class OperationBindingsExtensions
    {
        #region IOrderEditView

        /// <summary>
        /// Добавление гостя кнопкой "+"
        /// </summary>
        /// <param name="orderEditView">Вьюха заказа</param>
        /// <param name="user">Пользователь, который подтвердит добавление гостя</param>
        /// <param name="guestCount">Количество добавляемых гостей</param>
        [DebuggerStepThrough]
        public static void AddGuestOnBtnPlus(this IOrderEditView orderEditView, User user, int guestCount = 0)
        {
            // A null view is rejected here, at the public entry point, so the test fails with the
            // parameter's name and not with an error from deep inside the shared routine.
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }
            
            // With the default guestCount of 0, the value passed on is exactly zero. This wrapper
            // does not decide what zero means. That choice belongs to the shared routine.
            CommonOperations.AddGuestOnBtnPlus(orderEditView, user, guestCount);
        }


        /// <summary>
        /// Добавление товаров в заказ
        /// </summary>
        /// <param name="orderEditView">Экземпляр вьюхи</param>
        /// <param name="products">Список товаров для добавления</param>
        /// <param name="size">Размеры товара</param>
        /// <param name="noCheckSum">Не проверять изменение суммы</param>
        /// <param name="print">Печатать</param>
        /// <param name="precheque">Предварительный чек</param>
        /// <returns>Возвращает кол-во добавленных позиций</returns>
        [DebuggerStepThrough]
        public static decimal AddProducts(this IOrderEditView orderEditView, IEnumerable<NomenclatureItem> products = null, string size = null, bool noCheckSum = false, bool print = false, bool precheque = false)
        {
            // With products left null, null is passed through unchanged, so the shared routine
            // decides which items to add.
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            // The result is decimal even though the summary calls it a count of added positions.
            // Callers should compare it as a decimal value, not as an int.
            return CommonOperations.AddProducts(orderEditView, products, size, noCheckSum, print, precheque);
        }

        /// <summary>
        /// Отмена предчека
        /// </summary>
        /// <param name="orderEditView">Вьюха пречека</param>
        /// <param name="user">Пользователь, который отменяет предчек</param>
        [DebuggerStepThrough]
        public static void CancelPrecheque(this IOrderEditView orderEditView, User user)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            CommonOperations.CancelPrecheque(orderEditView, user);
        }

        /// <summary>
        /// Изменяет количество гостей через кнопку "+"
        /// </summary>
        /// <param name="orderEditView">Экземпляр вьюхи</param>
        /// <param name="guestCount">Количество гостей</param>
        /// <param name="confirmUser">Кто подтверждает операцию</param>
        [DebuggerStepThrough]
        public static void ChangeGuestCount(this IOrderEditView orderEditView, int guestCount, User confirmUser = null)
        {
            // Only the view is checked for null here. guestCount and confirmUser are passed
            // through without any check, and confirmUser defaults to null.
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            CommonOperations.ChangeGuestCount(orderEditView, guestCount, confirmUser);
        }

        /// <summary>
        /// Меняет тип заказа
        /// </summary>
        /// <param name="orderEditView">Экземпляр вьюхи</param>
        /// <param name="orderType">Вид заказа</param>
        [DebuggerStepThrough]
        public static void ChangeOrderType(this IOrderEditView orderEditView, OrderType orderType)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            CommonOperations.ChangeOrderType(orderEditView, orderType);
        }

        /// <summary>
        /// Изменение способа оплаты в закрытом заказе
        /// </summary>
        /// <param name="closedOrderView">Вьюха закрытого заказа</param>
        /// <param name="newPaymentType">Способ оплаты на который нужно заменить</param>
        [DebuggerStepThrough]
        public static void ChangePaymentTypeInClosedOrder(this IClosedOrderView closedOrderView, string newPaymentType)
        {
            if (closedOrderView == null)
            {
                throw new ArgumentNullException(nameof(closedOrderView));
            }
            
            CommonOperations.ChangePaymentTypeInClosedOrder(closedOrderView, newPaymentType);
        }
        
        /// <summary>
        /// Изменение цены для одного выбранного блюда
        /// </summary>
        /// <param name="orderEditView">Экземпляр вьюхи</param>
        /// <param name="productName">Название блюда</param>
        /// <param name="priceListName">Название цены</param>
        /// <param name="card">Карта</param>
        [DebuggerStepThrough]
        public static IOrderEditView ChangePriceForDish(this IOrderEditView orderEditView, string productName, string priceListName, string card)
        {
            // Unlike most methods here, this one returns a view, so a test can chain further calls
            // on the order screen after changing a price.
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            return CommonOperations.ChangePriceForDish(orderEditView, productName, priceListName, card);
        }

        /// <summary>
        /// Изменение цены на весь заказ
        /// </summary>
        /// <param name="orderEditView">Экземпляр вьюхи</param>
        /// <param name="priceListName">Название цены</param>
        /// <param name="card">Карта</param>
        [DebuggerStepThrough]
        public static IOrderEditView ChangePriceForOrder(this IOrderEditView orderEditView, string priceListName, string card)
        {
            // This also returns a view for chaining. The price list name and the card are passed
            // on unchecked, as given.
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            return CommonOperations.ChangePriceForOrder(orderEditView, priceListName, card);
        }
        
        /// <summary>
        /// Выбрать количество блюда
        /// </summary>
        /// <param name="view">Вьюха заказа</param>
        /// <param name="value">Количество блюда</param>
        [DebuggerStepThrough]
        public static void SetAmount(this IOrderEditView view, string value)
        {
            // The amount is passed as a string, not a number, so the caller supplies it in the
            // form the routine expects to enter.
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            CommonOperations.SetAmount(view, value);
        }

        #endregion
        
        #region IReturnProductsView

        /// <summary>
        /// Выбрать количество блюда
        /// </summary>
        /// <param name="view">Вьюха возврата</param>
        /// <param name="value">Количество блюда</param>
        [DebuggerStepThrough]
        public static void SetAmount(this IReturnProductsView view, string value)
        {
            // This overload is for the return screen. It differs from the order-screen SetAmount
            // only in the type of view. Both hand off to the same-named shared routine.
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            CommonOperations.SetAmount(view, value);
        }

        #endregion

        #region IOrdersByWaiterView
        
        /// <summary>
        /// Создает новый заказ в указанном меню
        /// </summary>
        /// <param name="view">Вьюха выбора типа заказа</param>
        /// <param name="tables">Номера столов</param>
        /// <param name="slot">Номер слота. Значения по умолчанию: 0 - открыть слоты, 1 - сразу создать заказ. Ловить исключение, если случиться заказ без стола</param>
        /// <param name="section">Секция столов</param>
        /// <param name="guestCount">Кол-во гостей</param>
        /// <param name="selectAllTables">Выбрать все столы (если true - параметр tables игнорируется)</param>
        /// <param name="firstOrder">true - первый заказ (в попапе меняется два гостя), false - следующий заказ (в попапе меняется один гость)</param>
        /// <param name="changeGuestConfirm">Кто подтверждает изменение кол-ва гостей</param>
        /// <param name="checkPrecheque">Проверять автопречек или нет</param>
        [DebuggerStepThrough]
        public static IOrderEditView CreateOrder(this IOrdersByWaiterView view, int[] tables, int slot = -1, Section section = null, int guestCount = 1, bool selectAllTables = false, bool firstOrder = false, User changeGuestConfirm = null, bool checkPrecheque = true)
        {
            // The default slot of -1 is outside the 0 and 1 values the parameter documentation
            // describes. It is still passed through as -1, so the shared routine decides what it
            // means.
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            // All arguments are forwarded in the same order as the parameter list. When
            // selectAllTables is true, the documentation says tables is ignored, so a caller may
            // then pass null. This wrapper does not check tables either way.
            return CommonOperations.CreateOrder(view, tables, slot, section, guestCount, selectAllTables, firstOrder, changeGuestConfirm, checkPrecheque);
        }

        /// <summary>
        /// Создает дополнительный заказ в указанном меню
        /// </summary>
        /// <param name="ordersByWaiterView">Вьюха выбора типа заказа</param>
        /// <param name="slot">Номер слота. Значения по умолчанию: 0 - первый слот</param>
        /// <param name="table">Номер стола</param>
        /// <param name="section">Секция столов</param>
        [DebuggerStepThrough]
        public static IOrderEditView CreateAdditionalOrder(this IOrdersByWaiterView ordersByWaiterView, int slot = 0, int table = 0, Section section = null)
        {
            // slot and table both default to 0 and are forwarded as given.
            if (ordersByWaiterView == null)
            {
                throw new ArgumentNullException(nameof(ordersByWaiterView));
            }

            return CommonOperations.CreateAdditionalOrder(ordersByWaiterView, slot, table, section);
        }
        
        /// <summary>
        /// Удаление заказа в OrdersByWaiterView ПРИНУДИТЕЛЬНО
        /// </summary>
        /// <param name="ordersByWaiterView">Вьюха выбора типа заказа</param>
        /// <param name="sourceSlot">Номер ячейки с заказом</param>
        /// <param name="waiterName">Имя официанта</param>
        /// <param name="openCafeSession">Открыть кафе-сессию, если она не открыта</param>
        /// <param name="doNotOpenCafeSession">Не открывать кафе-сессию, даже если она закрыта</param>
        [DebuggerStepThrough]
        public static void DeleteOrderFromOrdersByWaiter(this IOrdersByWaiterView ordersByWaiterView, int sourceSlot, string waiterName = null, bool openCafeSession = false, bool doNotOpenCafeSession = false)
        {
            // openCafeSession and doNotOpenCafeSession are separate flags and are not checked
            // against each other here. Both are passed on as given, even when both are true.
            if (ordersByWaiterView == null)
            {
                throw new ArgumentNullException(nameof(ordersByWaiterView));
            }

            CommonOperations.DeleteOrderFromOrdersByWaiter(ordersByWaiterView, sourceSlot, waiterName, openCafeSession, doNotOpenCafeSession);
        }
        
        /// <summary>
        /// Поиск заказа по номеру стола
        /// </summary>
        /// <param name="additionalOperationsView">Вьюха доп. операций</param>
        /// <param name="table">Номер стола</param>
        [DebuggerStepThrough]
        public static void GoToOrderByTableNumber(this IAdditionalOperationsView additionalOperationsView, int table)
        {
            if (additionalOperationsView == null)
            {
                throw new ArgumentNullException(nameof(additionalOperationsView));
            }

            CommonOperations.GoToOrderByTableNumber(additionalOperationsView, table);
        }
        
        /// <summary>
        /// Установить официанта в Кухне
        /// </summary>
        /// <param name="OrdersByWaiterView">Вьюха выбора типа заказа</param>
        /// <param name="waiter">Имя официанта</param>
        [DebuggerStepThrough]
        public static IOrdersByWaiterView Set_Waiter(this IOrdersByWaiterView OrdersByWaiterView, string waiter)
        {
            // The parameter name starts with a capital letter, so the text produced by nameof in
            // the exception is "OrdersByWaiterView".
            if (OrdersByWaiterView == null)
            {
                throw new ArgumentNullException(nameof(OrdersByWaiterView));
            }
            
            // This returns the view so that calls can be chained after the waiter is set.
            return CommonOperations.Set_Waiter(OrdersByWaiterView, waiter);
        }
        
        /// <summary>
        /// Создание блюда печатающегося кухню в ордерах по официантам
        /// </summary>
        /// <param name="ordersByWaiterView">Вьюха выбора типа заказа</param>
        /// <returns>Возвращает созданный заказ</returns>
        [DebuggerStepThrough]
        public static IOrderEditView CreateFastChequeOrder(this IOrdersByWaiterView ordersByWaiterView)
        {
            if (ordersByWaiterView == null)
            {
                throw new ArgumentNullException(nameof(ordersByWaiterView));
            }
            
            // This returns the order screen that the shared routine opens.
            return CommonOperations.CreateFastChequeOrder(ordersByWaiterView);
        }
        
        #endregion

        #region ISectionSchemaPopup

        /// <summary>
        /// Создает новый заказ в указанном меню
        /// </summary>
        /// <param name="view">Вьюха выбора типа заказа</param>
        /// <param name="tables">Номера столов</param>
        /// <param name="slot">Номер слота. Значения по умолчанию: 0 - открыть слоты, 1 - сразу создать заказ. Ловить исключение, если случиться заказ без стола</param>
        /// <param name="section">Секция столов</param>
        /// <param name="guestCount">Кол-во гостей</param>
        /// <param name="selectAllTables">Выбрать все столы (если true - параметр tables игнорируется)</param>
        /// <param name="firstOrder">true - первый заказ (в попапе меняется два гостя), false - следующий заказ (в попапе меняется один гость)</param>
        /// <param name="changeGuestConfirm">Кто подтверждает изменение кол-ва гостей</param>
        /// <param name="checkPrecheque">Проверять автопречек или нет</param>
        [DebuggerStepThrough]
        public static IOrderEditView CreateOrder(this ISectionSchemaPopup view, int[] tables, int slot = -1,
            Section section = null, int guestCount = 1, bool selectAllTables = false, bool firstOrder = false, User changeGuestConfirm = null, bool checkPrecheque = true)
        {
            // This matches the waiter-screen CreateOrder above, with the same parameters and
            // defaults, but starts from the section schema popup.
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            // This forwards to the CreateOrder overload that takes the popup type, chosen by the
            // static type of view.
            return CommonOperations.CreateOrder(view, tables, slot, section, guestCount, selectAllTables, firstOrder, changeGuestConfirm, checkPrecheque);
        }

        #endregion

        #region IOrderEditView

        /// <summary>
        /// Делит блюдо
        /// </summary>
        /// <param name="orderEditView">Экземпляр вьюхи</param>
        /// <param name="number">Кол-во добавляемых гостей</param>
        /// <param name="intoTwoUnequalParts">Разделить на равные части или на неравные</param>
        /// <param name="notAmongGuests">Группа/Гость</param>
        /// <param name="print">Печатать</param>
        /// <param name="productsPosition">Позиция блюда в заказе, начиная с 1</param>
        [DebuggerStepThrough]
        public static void SplitProduct(this IOrderEditView orderEditView, int number = 2, bool intoTwoUnequalParts = false, bool notAmongGuests = false, bool print = false, int productsPosition = 0)
        {
            // The documentation counts productsPosition from 1, so the default of 0 falls outside
            // that range. It is forwarded unchanged.
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            // number defaults to 2, meaning a split into two parts unless the caller asks for
            // more.
            CommonOperations.SplitProduct(orderEditView, number, intoTwoUnequalParts, notAmongGuests, print, productsPosition);
        }

        #endregion

        #region OrderEditView

        /// <summary>
        /// Удаление модификаторов
        /// </summary>
        /// <param name="orderEditView">Экземпляр вьюхи</param>
        /// <param name="modifiers">Массив модификаторов</param>
        [DebuggerStepThrough]
        public static void DeleteModifiers(this IOrderEditView orderEditView, NomenclatureItem[] modifiers)
        {
            // The modifiers array is not checked for null or emptiness before it is forwarded.
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            CommonOperations.DeleteModifiers(orderEditView, modifiers);
        }
        
        /// <summary>
        /// Добавление модификаторов
        /// </summary>
        /// <param name="currentView">Экземпляр вьюхи</param>
        /// <param name="modifiers">Массив модификаторов</param>
        /// <param name="modifiersGroupName">Название группы модификаторов</param>
        /// <param name="addToGroup">Добавлять ли в какую то определенную группу</param>
        /// <param name="print">Печатать</param>
        /// <param name="closePopup">Закрыть поппап</param>
        /// <param name="messageForCompare">Сообщение с которым нужно сравнить параметр Message лога</param>
        [DebuggerStepThrough]
        public static void AddModifiers(this IOrderEditView currentView, NomenclatureItem[] modifiers, string modifiersGroupName, bool addToGroup = false, bool print = false, bool closePopup = false, string messageForCompare = "")
        {
            // The three AddModifiers overloads differ only in the view type: order, delivery and
            // group-modifier popup. Each checks for null the same way.
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            // messageForCompare defaults to an empty string, not null, and is forwarded as given.
            CommonOperations.AddModifiers(currentView, modifiers, modifiersGroupName, addToGroup, print, closePopup, messageForCompare);
        }
        
        /// <summary>
        /// Добавление модификаторов
        /// </summary>
        /// <param name="currentView">Экземпляр вьюхи</param>
        /// <param name="modifiers">Массив модификаторов</param>
        /// <param name="modifiersGroupName">Название группы модификаторов</param>
        /// <param name="addToGroup">Добавлять ли в какую то определенную группу</param>
        /// <param name="print">Печатать</param>
        /// <param name="closePopup">Закрыть поппап</param>
        /// <param name="messageForCompare">Сообщение с которым нужно сравнить параметр Message лога</param>
        [DebuggerStepThrough]
        public static void AddModifiers(this IDeliveryEditView currentView, NomenclatureItem[] modifiers, string modifiersGroupName, bool addToGroup = false, bool print = false, bool closePopup = false, string messageForCompare = "")
        {
            // This is the delivery-screen version of AddModifiers. It has the same defaults as the
            // order-screen one.
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            CommonOperations.AddModifiers(currentView, modifiers, modifiersGroupName, addToGroup, print, closePopup, messageForCompare);
        }
        
        /// <summary>
        /// Добавление модификаторов
        /// </summary>
        /// <param name="currentView">Экземпляр вьюхи</param>
        /// <param name="modifiers">Массив модификаторов</param>
        /// <param name="modifiersGroupName">Название группы модификаторов</param>
        /// <param name="addToGroup">Добавлять ли в какую то определенную группу</param>
        /// <param name="print">Печатать</param>
        /// <param name="closePopup">Закрыть поппап</param>
        /// <param name="messageForCompare">Сообщение с которым нужно сравнить параметр Message лога</param>
        [DebuggerStepThrough]
        public static void AddModifiers(this IGroupModifierPopup currentView, NomenclatureItem[] modifiers, string modifiersGroupName, bool addToGroup = false, bool print = false, bool closePopup = false, string messageForCompare = "")
        {
            // This version works on the group-modifier popup directly.
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            CommonOperations.AddModifiers(currentView, modifiers, modifiersGroupName, addToGroup, print, closePopup, messageForCompare);
        }
        
        /// <summary>
        /// Добавление комментария к товару
        /// </summary>
        /// <param name="currentView">Экземпляр вьюхи</param>
        /// <param name="comment">Сообщение для проверки товара</param>
        [DebuggerStepThrough]
        public static void AddProductComment(this IOrderEditView currentView, string comment = "1")
        {
            // The comment defaults to "1", so a call without an argument still adds a non-empty
            // comment.
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            CommonOperations.AddProductComment(currentView, comment);
        }
        
        /// <summary>
        /// Добавление комментария к товару
        /// </summary>
        /// <param name="currentView">Экземпляр вьюхи</param>
        /// <param name="comment">Сообщение для проверки товара</param>
        [DebuggerStepThrough]
        public static void AddProductComment(this IDeliveryEditView currentView, string comment = "1")
        {
            // This is the delivery-screen version of AddProductComment. It has the same default
            // comment.
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            CommonOperations.AddProductComment(currentView, comment);
        }
        #endregion
        
        /// <summary>
        /// Merges the current order with another order. This is the only method here that hands its
        /// work to MovingOperations and not to CommonOperations. DebuggerStepThrough, used on every
        /// method in this class, makes the debugger step over these thin wrappers, so stepping in
        /// lands straight in the routine that does the work.
        /// </summary>
        [DebuggerStepThrough]
        public static void MergeOrders(this IOrderEditView view, string waiterName = null, int slot = 0, User confirmationUser = null, bool timePayStop = false, bool isDishPrinted = false)
        {
            // All the optional arguments default to null, 0 or false and are forwarded unchanged.
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            MovingOperations.MergeOrders(view, waiterName, slot, confirmationUser, timePayStop, isDishPrinted);
        }

        /// <summary>
        /// Возврат из окна оплаты в открытый заказ с удалением созданных платежей
        /// </summary>
        /// <param name="paymentView">Окно оплаты, из которого мы закрываемся</param>
        [DebuggerStepThrough]
        public static IOrderEditView ReturnToOrderFromPaymentViewWithPaymentRemoval(this IPaymentView paymentView)
        {
            // The summary says the payments already created in the payment window are removed on
            // the way back to the open order.
            if (paymentView == null)
            {
                throw new ArgumentNullException(nameof(paymentView));
            }

            // This returns the order screen the test lands on after leaving the payment window.
            return CommonOperations.ReturnToOrderFromPaymentViewWithPaymentRemoval(paymentView);
        }

        /// <summary>
        /// Prints the order's items. printSelected is nullable, so it has three states: true, false
        /// and null. Null is passed through as a distinct state, not turned into false.
        /// </summary>
        [DebuggerStepThrough]
        public static void PrintOrderItems(this IOrderEditView orderEditView, bool? printSelected = null)
        {
            // Only the view is checked for null. printSelected is forwarded as it is, including
            // null.
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            CommonOperations.PrintOrderItems(orderEditView, printSelected);
        }

        /// <summary>
        /// Prints only the items at the given positions in the order.
        /// </summary>
        [DebuggerStepThrough]
        public static void PrintOrderItemsByPositions(this IOrderEditView orderEditView, int[] positions)
        {
            // The positions array is forwarded without a null or range check.
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            CommonOperations.PrintOrderItemsByPositions(orderEditView, positions);
        }

        /// <summary>
        /// Запись долма
        /// </summary>
        /// <param name="waiterDebtView">Вьюха Расчет с сотрудниками/Иного</param>
        /// <param name="waiter">Официант</param>
        [DebuggerStepThrough]
        public static void DebtVerification(this IWaiterDebtListView waiterDebtView, User waiter = null)
        {
            if (waiterDebtView == null)
            {
                throw new ArgumentNullException(nameof(waiterDebtView));
            }

            CommonOperations.DebtVerification(waiterDebtView, waiter);
        }

        /// <summary>
        /// Внесение долга
        /// </summary>
        /// <param name="waiterDebtView">Вьюха Расчет с сотрудниками/Иного</param>
        /// <param name="sum">Сумма</param>
        /// <param name="exactSum">Окргуление суммы - копейки, рубли, десятки</param>
        /// <param name="waiter">Официант</param>
        [DebuggerStepThrough]
        public static void IntroductionDebts(this IWaiterDebtListView waiterDebtView, decimal sum, int exactSum, string waiter = null)
        {
            // exactSum is an int code for the rounding step, which the summary lists as kopecks,
            // rubles and tens. This wrapper does not check its range.
            if (waiterDebtView == null)
            {
                throw new ArgumentNullException(nameof(waiterDebtView));
            }

            CommonOperations.IntroductionDebts(waiterDebtView, sum, exactSum, waiter);
        }

        /// <summary>
        /// Установить курс блюду
        /// </summary>
        /// <param name="orderEditView">Вьюха заказа</param>
        /// <param name="courseNumber">Номер курса</param>
        /// <param name="print">Печатать после установки курса</param>
        /// <param name="printSelected">Печатать только выбранные после установки курса</param>
        [DebuggerStepThrough]
        public static void SetCourse(this IOrderEditView orderEditView, int courseNumber, bool print = false, bool printSelected = false)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            // print and printSelected are independent flags and are forwarded as given.
            CommonOperations.SetCourse(orderEditView, courseNumber, print, printSelected);
        }

        /// <summary>
        /// Установить на заказ лимит
        /// </summary>
        /// <param name="orderEditView">Вьюха заказа</param>
        /// <param name="limit">Лимит</param>
        /// <param name="inFact">True - вычислить предполагаемый процент, False - установить процент</param>
        [DebuggerStepThrough]
        public static void SetLimit(this IOrderEditView orderEditView, int limit, bool inFact = false)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            // With inFact set to true, the documentation says the expected percentage is
            // calculated rather than set.
            CommonOperations.SetLimit(orderEditView, limit, inFact);
        }

        /// <summary>
        /// Поиск гостя в списке гостей
        /// </summary>
        /// <param name="additionalOperationsView">Вьюха доп. операций</param>
        /// <param name="guestName">Имя гостя</param>
        /// <param name="searchString">Строка для поиска(При отсутсвии значения берется из имени гостя)</param>
        [DebuggerStepThrough]
        public static void FindGuestByGuestsList(this IAdditionalOperationsView additionalOperationsView, string guestName, string searchString = null)
        {
            if (additionalOperationsView == null)
            {
                throw new ArgumentNullException(nameof(additionalOperationsView));
            }

            // When searchString is null, the documentation says the guest's name is used as the
            // search text instead.
            CommonOperations.FindGuestByGuestsList(additionalOperationsView, guestName, searchString);
        }
        
        /// <summary>
        /// Открыть закрытый заказ
        /// </summary>
        /// <param name="additionalView">Вьюха доп. операций</param>
        /// <param name="orderNumber">Номер закрытого заказа</param>
        [DebuggerStepThrough]
        public static IClosedOrderView GetClosedOrder(this IAdditionalOperationsView additionalView, int orderNumber)
        {
            if (additionalView == null)
            {
                throw new ArgumentNullException(nameof(additionalView));
            }

            return CommonOperations.GetClosedOrder(additionalView, orderNumber);
        }
        
        /// <summary>
        /// Поиск прошлых заказов
        /// </summary>
        /// <param name="additionalView">Вьюха доп. операций</param>
        /// <param name="orderNumber">Номер заказа</param>
        [DebuggerStepThrough]
        public static IPastOrdersPopup SearchPastOrder(this IAdditionalOperationsView additionalView, int orderNumber)
        {
            if (additionalView == null)
            {
                throw new ArgumentNullException(nameof(additionalView));
            }
            // This returns the popup of past orders found by the shared routine.
            return CommonOperations.SearchPastOrder(additionalView, orderNumber);
        }
        
        /// <summary>
        /// Поиск товара
        /// </summary>
        /// <param name="currentView">Вьюха остатков товаров</param>
        /// <param name="productName">Имя товара</param>
        [DebuggerStepThrough]
        public static void SearchProduct(this IProductStocksView currentView, string productName )
        {
            if (currentView == null)
            {
                throw new ArgumentNullException(nameof(currentView));
            }

            CommonOperations.SearchProduct(currentView, productName);
        }

        /// <summary>
        /// Вызов поп-апа с клавиатурой и ввод текста
        /// </summary>
        /// <param name="popupKeyboard">Вьюха вызова клавиатуры</param>
        /// <param name="text">Имя товара</param>
        /// <param name="pressOk">Закрытие клавиатуры</param>
        [DebuggerStepThrough]
        public static void InsertTextOnPopKeyboard(this IKeyboardPopup popupKeyboard, string text, bool pressOk = true)
        {
            if (popupKeyboard == null)
            {
                throw new ArgumentNullException(nameof(popupKeyboard));
            }

            // pressOk defaults to true, so the keyboard is closed after typing unless the caller
            // asks otherwise.
            CommonOperations.InsertTextOnPopKeyboard(popupKeyboard, text, pressOk);
        }

        /// <summary>
        /// Возврат блюда
        /// </summary>
        /// <param name="returnProductsView">Вьюха Возврат с продажами/Возврат с полной очисткой продаж/Возврат с перерасчетом продаж </param>
        /// <param name="user">Пользователь возвращает</param>
        [DebuggerStepThrough]
        public static void ReturnProducts(this IReturnProductsView returnProductsView, User user)
        {
            if (returnProductsView == null)
            {
                throw new ArgumentNullException(nameof(returnProductsView));
            }

            CommonOperations.ReturnProducts(returnProductsView, user);
        }

        /// <summary>
        /// Уничтожение печатающегося блюда
        /// </summary>
        /// <param name="orderEditView">Вьюха заказа</param>
        /// <param name="removalType">Вид удаления</param>
        /// <param name="deletionConfirm">Кто подтвержает удаление</param>
        /// <param name="deleteOrder">Закрыть заказ</param>
        /// <param name="timePayStop">Поведение оплаты при удалении блюда</param>
        /// <param name="onScreenKeyboard">Ввод с экранной клавиатуры</param>
        /// <param name="deletionComment">Комментарий</param>
        /// <param name="userWriteOff">Пользователь списания</param>
        [DebuggerStepThrough]
        public static void DeletePrintedOrderItem(this IOrderEditView orderEditView, string removalType, User deletionConfirm = null, bool? deleteOrder = null,
            bool timePayStop = false, bool onScreenKeyboard = false, string deletionComment = "Комментарий к удалению", User userWriteOff = null)
        {
            // deleteOrder is nullable, so null is forwarded as its own state, separate from true
            // and false.
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            // The default deletion comment is a fixed non-empty Russian text, so deleting an item
            // works without the caller supplying a comment.
            CommonOperations.DeletePrintedOrderItem(orderEditView, removalType, deletionConfirm, deleteOrder, timePayStop, onScreenKeyboard, deletionComment, userWriteOff);
        }

        /// <summary>
        /// Удаление конкретного блюда
        /// </summary>
        /// <param name="orderEditView">Вьюха заказа</param>
        [DebuggerStepThrough]
        public static void DeleteOrderItem(this IOrderEditView orderEditView)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            CommonOperations.DeleteOrderItem(orderEditView);
        }

        /// <summary>
        /// Удаление блюд в заказе по их позициям
        /// </summary>
        /// <param name="orderEditView">Вьюха заказа</param>
        /// <param name="positions">Массив чисел, где каждое число обозначает позицию блюда в списке блюд</param>
        [DebuggerStepThrough]
        public static void DeleteOrderItemsByPositions(this IOrderEditView orderEditView, int[] positions)
        {
            if (orderEditView == null)
            {
                throw new ArgumentNullException(nameof(orderEditView));
            }

            // Position numbers are forwarded as given. This wrapper neither sorts them nor removes
            // duplicates.
            CommonOperations.DeleteOrderItemsByPositions(orderEditView, positions);
        }
    }
}
