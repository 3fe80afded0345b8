/*
 * Helpers that drive the restaurant front-end UI through TestContext.ViewManager, wrapping
 * multi-step screen flows such as creating orders, adding products and modifiers, deleting,
 * printing, splitting, changing prices and paying in debts. Each helper clicks a control, then
 * calls WaitForNavigate for the popup or screen that should follow, and acts on the view object
 * that call returns rather than on one held from earlier. Steps that need a permission are
 * confirmed through TestContext.SlideCardService.Auth, with a user's card or with no argument. The
 * helpers keep no state of their own, so a caller must have the app on the screen each helper
 * expects, and the UI state left by one helper is the starting point for the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Exceptions;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Controls;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Models;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon
{
    /// <summary>
    /// Stateless set of UI flows; callers pass in the view they are on, and several helpers return
    /// the view reached at the end so flows can be chained.
    /// </summary>
    internal static class CommonOperations
    {
        /// <summary>
        /// Finds the section whose inclusive TableMin..TableMax range holds the table;
        /// FirstOrDefault means overlapping ranges resolve to the first listed section, and a table
        /// outside every range gives null. For example, with a section covering 1..20, table 20
        /// still matches it.
        /// </summary>
        private static Section GetSectionByTable(int tableNumber)
        {
            return Sections.AllSections.FirstOrDefault(
                section => tableNumber >= section.TableMin && tableNumber <= section.TableMax);
        }

        /// <summary>
        /// Optionally taps the slot group whose WaiterName equals the given name; a null waiter
        /// leaves the current group. The returned view is the one obtained by waiting for
        /// navigation, not the argument.
        /// </summary>
        public static IOrdersByWaiterView Set_Waiter(IOrdersByWaiterView OrdersByWaiterView, string waiter)
        {
            if (waiter != null)
            {
                OrdersByWaiterView.lstSlotGroups.Click(w => w.WaiterName == waiter);
            }

            return TestContext.ViewManager.WaitForNavigate<IOrdersByWaiterView>();
        }
        /// <summary>
        /// Walks the new-order flow: slot, section, tables, optional confirming user, guest count,
        /// then the edit screen. It can return null when a permission popup appears instead of the
        /// guest count popup, so callers must check the result.
        /// </summary>
        public static IOrderEditView CreateOrder(IView view, int[] tables, int slot = -1, Section section = null,
            int guestCount = 1, bool selectAllTables = false, bool firstOrder = false, User changeGuestConfirm = null,
            bool checkPrecheque = true)
        {
            // -1 is the marker for "pick a random slot"; any other value is used as an index into
            // lstSlots.Items.
            if (slot == -1)
            {
                slot = RandomDataProvider.GetRandomSlot();
            }
            
            // Without tables, a section is chosen (given or random); when selectAllTables is set,
            // tables stays null so the section's select-all button picks them later.
            if (tables == null)
            {
                section = section ?? RandomDataProvider.GetRandomSection();
                if (!selectAllTables)
                {
                    tables = new[] { RandomDataProvider.GetRandomTable(section) };
                }
            }
            else if (section == null)
            {
                // With explicit tables and no section, the section is derived from the first table
                // only, so all tables are expected to be in that section; if no range holds it,
                // section stays null.
                section = GetSectionByTable(tables[0]);
            }

            // Only on the orders-by-waiter screen is a slot tapped here; for any other view the
            // section schema popup is expected to be open already.
            switch (view)
            {
                case IOrdersByWaiterView ordersByWaiterView:
                {
                    // Re-fetches the current screen by waiting for navigation instead of using the
                    // pattern variable, then taps the slot by index.
                    var ordersByWaiterPage = TestContext.ViewManager.WaitForNavigate<IOrdersByWaiterView>();
                    ordersByWaiterPage.lstSlots.Click(ordersByWaiterPage.lstSlots.Items[slot]);
                    break;
                }
            }
            
            // Вью выбора столов
            var sectionSchemaPopup = TestContext.ViewManager.WaitForNavigate<ISectionSchemaPopup>();
            
            // Вью ввода количества гостей
            ICountPopup countPopup = null;
            
            IOrderEditView orderEditView;

            // The section must be tapped before tables so lstTables shows that section's tables;
            // with a null section the predicate matches nothing.
            sectionSchemaPopup.lstSections.Click(
                s => section != null && s.Name == section.Name);

            // Multiple selection mode is needed to keep several tables selected; a single table is
            // tapped alone and needs no OK.
            if (tables != null && tables.Length > 1)
            {
                sectionSchemaPopup.btnMultipleSelectionMode.IsChecked = true;
            }

            if (selectAllTables)
            {
                sectionSchemaPopup.btnMultipleSelectionMode.IsChecked = true;
                sectionSchemaPopup.btnSelectAllTables.Click();
            }

            if (tables != null)
            {
                foreach (var t in tables)
                {
                    sectionSchemaPopup.lstTables.Click(table => table.Number == t);
                }

                // OK is needed to confirm the table set whenever more than one table is tapped or
                // select-all was used.
                if ((tables.Length > 1 | selectAllTables))
                {
                    sectionSchemaPopup.btnOk.Click();
                }
            }
            else if (selectAllTables)
            {
                // With no tables given, select-all has picked them, and OK confirms them.
                sectionSchemaPopup.btnOk.Click();
            }

            // The confirming user swipes a card after the tables are chosen and before the guest
            // count popup is awaited.
            if (changeGuestConfirm != null)
            {
                TestContext.SlideCardService.Auth(changeGuestConfirm.Card);
            }

            //Если кол-во гостей -1, оставляем указанное по умолчанию, в противном случае указываем нужное кол-во
            if (guestCount == -1)
            {
                // -1 skips the guest count popup and the precheque check, keeping the app's
                // default guest count.
                return TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
            }
            else
            {
                // Either a permission popup or the guest count popup may appear; a permission
                // popup is cancelled and the method returns null.
                var currentView = TestContext.ViewManager.WaitForNavigate<IPermissionPopup, ICountPopup>();
                if (currentView != null)
                {
                    switch (currentView)
                    {
                        case IPermissionPopup permissionPopup:
                            permissionPopup.btnCancel.Click();
                            return null;
                        case ICountPopup shownCountPopup:
                            countPopup = shownCountPopup;
                            break;
                        default:
                            throw new UnexpectedViewException(currentView);
                    }
                }

                // On the first order in a chain the Additional order button must be hidden on the
                // count popup.
                if (firstOrder)
                {
                    Assert.IsFalse(countPopup.btnAdditionalOrder.IsVisible,
                        "Проверка отсутствия кнопки Дозаказ при создании первого в цепочке заказа.");
                }

                // Any count other than 1 goes through the numpad, so 3 guests here means More,
                // numpad value 3, OK; only 1 uses its own button.
                if (guestCount != 1)
                {
                    countPopup.btnMore.Click();
                    var numpadPopup = TestContext.ViewManager.WaitForNavigate<INumpadPopup>();
                    numpadPopup.numCount.SetValue(guestCount);
                    numpadPopup.btnOk.Click();
                }
                else
                {
                    countPopup.btnGuestCount1.Click();
                }

                orderEditView = TestContext.ViewManager.WaitForNavigate<IOrderEditView>();

                // A fresh order has no dishes, so the precheque button is expected to be inactive.
                if (checkPrecheque)
                {
                    Assert.IsFalse(orderEditView.btnPrecheque.IsActive,
                        "Проверка, активна ли кнопка Пречек.");
                }
            }

            return orderEditView;
        }
        /// <summary>
        /// Taps each product on the edit screen and returns the sum of their catalogue Price
        /// values, not the change in the order total; with null products it returns 0.
        /// </summary>
        public static decimal AddProducts(
            IOrderEditView orderEditView,
            IEnumerable<NomenclatureItem> products = null,
            string size = null,
            bool noCheckSum = false,
            bool print = false,
            bool precheque = false)
        {
            // orderSumBefore stays 0 when products is null, so the later check then waits for the
            // whole order sum to equal 0.
            var orderSumBefore = default(decimal);
            var sum = default(decimal);
            if (products != null)
            {
                orderSumBefore = orderEditView.Model.Sum;
                foreach (var product in products)
                {
                    // Recomputed on each call: total Amount of all order lines named like the
                    // product, so a repeat tap that raises an existing line's amount counts as
                    // well as a new line.
                    decimal AmountBefore() => orderEditView.lstOrderItems.Items
                        .Where(p => p.Name == product.Name)
                        .OfType<IOrderProductBaseModel>()
                        .Sum(p => p.Amount);
                    // Taken before the tap so the wait below can tell when this product has
                    // registered before the next tap.
                    var amountBefore = AmountBefore();

                    TestContext.LogService.Info("Adding product " + product.Name);
                    orderEditView.lstProducts.Click(product.Name);
                    // A size chooser popup is expected only when size is given; the same size name
                    // is used for every product in the list.
                    if (size != null)
                    {
                        TestContext.LogService.Info("size = "+size);
                        TestContext.ViewManager.WaitForNavigate<IChooserPopup>()
                            .lstItems.Click(s => s.Name == size);
                    }
                    if (!noCheckSum)
                        WaitHelper.WaitForState(() => AmountBefore() > amountBefore, "Wait for amount increase");
                    // The listed Price is added whatever size was chosen, so the sum check below
                    // assumes the size does not change the price.
                    sum += product.Price;
                }
            }

            if (!noCheckSum)
            {
                // Waits until the order total has grown by exactly the summed prices; for example,
                // a total of 500 before and products at 150 and 200 require a total of 850.
                WaitHelper.WaitForState(() => (orderEditView.Model.Sum - orderSumBefore) == sum,
                    $"Проверяем сумму блюд. Ожидаемая сумма - {sum}");
            }

            if (print)
            {
                 orderEditView.btnPrint.Click();
            }

            if (precheque)
            {
                orderEditView.btnPrecheque.Click();
                // After the precheque tap the order model must reach AwaitingPrecheque before
                // returning.
                WaitHelper.WaitForState(() => orderEditView.Model.State == TableServiceState.AwaitingPrecheque,
                    "Ожидаем нажатия кнопки Пречек на экране редактирования заказа ");
            }
            
            return sum;
        }
        /// <summary>
        /// An empty group name adds single modifiers straight from the current view; any other
        /// value, including null, takes the group branch, which opens the group modifier popup and
        /// picks modifiers there.
        /// </summary>
        public static void AddModifiers(IView currentView, NomenclatureItem[] modifiers, string modifiersGroupName,
            bool addToGroup = false, bool print = false, bool closePopup = false, string messageForCompare = "")
        {
            if (modifiersGroupName == string.Empty)
            {
                if (modifiers != null)
                {
                    foreach (var modifier in modifiers)
                    {
                        // Only delivery edit, order edit and group modifier popup screens are
                        // supported; the popup variant passes its model's Modifiers list to the
                        // click.
                        switch (currentView)
                        {
                            case IDeliveryEditView view:
                                view.lstModifiers.Click(m => m.Name == modifier.Name);
                                break;
                            case IOrderEditView view:
                                view.lstModifiers.Click(m => m.Name == modifier.Name);
                                break;
                            case IGroupModifierPopup view:
                                view.lstModifiers.Click(model => model.Name == modifier.Name, view.Model.Modifiers);
                                break;
                            default:
                                throw new ArgumentException(
                                    $"Unsupported view type '{currentView.TypeName}'");
                        }

                        // GetCurrentView does not wait, so a message popup is handled only if it
                        // is already showing right after the tap.
                        IMessagePopup messagePopup = TestContext.ViewManager.GetCurrentView<IMessagePopup>();
                        if (messagePopup != null)
                        {
                            // An empty messageForCompare skips the text check; otherwise the popup
                            // text must become equal to it.
                            if (messageForCompare != string.Empty)
                            {
                                WaitHelper.WaitForEquals(() => messagePopup.Model.Message, messageForCompare,
                                    "Проверка сообщения на попапе");
                            }

                            // addToGroup answers the popup with Yes, otherwise No.
                            if (addToGroup)
                            {
                                messagePopup.btnYes.Click();
                            }
                            else
                            {
                                messagePopup.btnNo.Click();
                            }
                        }
                    }
                }
            }
            else
            {
                switch (currentView)
                {
                    case IOrderEditView view:
                        // Taps the group entry typed as IOrderAvailableGroupModifierModel whose
                        // name matches the group name.
                        view.lstModifiers.Click<IAvailableModifierModelBase, IOrderAvailableGroupModifierModel>(
                            m => m.Name == modifiersGroupName, false);
                        break;
                    case IDeliveryEditView view:
                        view.lstModifiers.Click<IAvailableModifierModelBase, IOrderAvailableGroupModifierModel>(
                            m => m.Name == modifiersGroupName, false);
                        break;
                    default:
                        throw new Exception($"Unsupported view type '{currentView.TypeName}'");
                }

                // The same optional message popup handling as in the single-modifier branch, done
                // once for the group tap.
                IMessagePopup messagePopup = TestContext.ViewManager.GetCurrentView<IMessagePopup>();
                if (messagePopup != null)
                {
                    if (messageForCompare != string.Empty)
                    {
                        WaitHelper.WaitForEquals(() => messagePopup.Model.Message, messageForCompare, "Проверка сообщения на попапе");
                    }

                    if (addToGroup)
                    {
                        messagePopup.btnYes.Click();
                    }
                    else
                    {
                        messagePopup.btnNo.Click();
                    }
                }

                // The group modifier popup must open after the group tap; each modifier is then
                // tapped inside it by name.
                if (modifiers != null)
                {
                    var groupModifiersPopup = TestContext.ViewManager.WaitForNavigate<IGroupModifierPopup>();
                    foreach (var modifier in modifiers)
                    {
                        groupModifiersPopup.lstModifiers.Click(m => m.Name == modifier.Name);
                    }
                }

                // Waits for the group popup again before OK, so it still has to be open at this
                // point.
                if (closePopup)
                {
                    var groupModifiersPopup = TestContext.ViewManager.WaitForNavigate<IGroupModifierPopup>();
                    groupModifiersPopup.btnOk.Click();
                }
            }

            // Printing waits for the order edit screen, so it expects any popup to be closed by
            // now.
            if (print)
            {
                TestContext.ViewManager.WaitForNavigate<IOrderEditView>().btnPrint
                    .Click();
            }
        }
        //Добавление коммента на блюдо
        public static void AddProductComment(IView currentView, string comment = "1")
        {
            // Opens the comment editor from whichever edit screen is current; other view types
            // throw UnexpectedViewException before anything is typed.
            switch (currentView)
            {
                case IDeliveryEditView view:
                    view.btnEditProductComment.Click();
                    break;
                case IOrderEditView view:
                    view.btnEditProductComment.Click();
                    break;
                default:
                    throw new UnexpectedViewException(currentView);
            }

            var productCommentEditPopup = TestContext.ViewManager.WaitForNavigate<IOrderItemProductCommentEditPopup>();
            productCommentEditPopup.txtComment.Text = comment;
            productCommentEditPopup.btnOk.Click();
        }
        //Назначение блюду определённого курса
        public static void SetCourse(IOrderEditView orderEditView, int courseNumber, bool print = false,
            bool printSelected = false)
        {
            // Course buttons are used while course mode is on, and the mode is turned off again
            // after the choice.
            orderEditView.chkToggleCourses.IsChecked = true;
            switch (courseNumber)
            {
                // Course 1 maps to the VIP course button; numbers outside 1..4 press no course
                // button but still toggle course mode on and off.
                case 1:
                    orderEditView.btnCourseVip.Click();
                    break;
                case 2:
                    orderEditView.btnCourse2.Click();
                    break;
                case 3:
                    orderEditView.btnCourse3.Click();
                    break;
                case 4:
                    orderEditView.btnCourse4.Click();
                    break;
            }

            orderEditView.chkToggleCourses.IsChecked = false;

            if (print)
            {
                orderEditView.btnPrint.Click();
                // Printing with a selection raises a popup asking whether to print the whole order
                // or only the selected dishes; its text is checked and the left button is pressed.
                if (printSelected)
                {
                    var messagePopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                    Assert.AreEqual(
                        "Распечатать весь заказ или только выделенные блюда?",
                        messagePopup.Model.Message,
                        "Проверка текста сообщения о печати выделенных блюд.");
                    messagePopup.btnLeft.Click();
                }

                // Printing is confirmed by waiting for the order model state CookingStarted.
                WaitHelper.WaitForState(() => orderEditView.Model.State == TableServiceState.CookingStarted,
                    "Ждём, пока заказ станет отпечатанным, статус изменится на CookingStarted ");
            }
        }
        //Разделение блюда пополам [меньше, чем на количество гостей в заказе]. Если параметр number не указан, разделяем блюдо пополам, иначе – на указанное количество частей
        public static void SplitProduct(IOrderEditView orderEditView, int number = 2, bool intoTwoUnequalParts = false,
            bool notAmongGuests = false, bool print = false, int productsPosition = 0)
        {
            // A position above 0 taps that index in Model.Items; 0 keeps the current selection, so
            // index 0 cannot be chosen through this parameter.
            if (productsPosition > 0)
            {
                orderEditView.lstOrderItems.Click(orderEditView.Model.Items[productsPosition]);
            }
            
            orderEditView.btnCut.Click();

            var splitProductPopup = TestContext.ViewManager.WaitForNavigate<ISplitProductPopup>();
            if (intoTwoUnequalParts)
            {
                splitProductPopup.rbtIntoTwoUnequalParts.Click();
            }

            if (notAmongGuests)
            {
                // notAmongGuests sets the chkAmongGuests box to checked; when it is false the box
                // is left as the popup shows it.
                splitProductPopup.chkAmongGuests.IsChecked = true;
            }

            // 2 is the popup's default part count, so the numpad is touched only for other
            // numbers.
            if (number != 2)
            {
                splitProductPopup.numNumber
                    .SetValue(number);
            }

            splitProductPopup.btnOk.Click();

            // Re-fetches the edit screen after the popup closes so the print tap acts on the
            // current view.
            orderEditView = TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
            if (print)
            {
                orderEditView.btnPrint.Click();
            }
        }    
        //Удаление заказа с экрана практически готовых заказов
        public static void DeleteOrderFromOrdersByWaiter(IOrdersByWaiterView ordersByWaiterView,
            int sourceSlot, string waiterName = null, bool openCafeSession = false, bool doNotOpenCafeSession = false)
        {
            // Single throws when no group or more than one group has that waiter name.
            if (waiterName != null)
            {
                ordersByWaiterView.lstSlotGroups.Click(ordersByWaiterView.lstSlotGroups.Items.Single(
                    w => w.WaiterName == waiterName));
            }

            // Delete mode is turned on first, so the next slot tap marks that slot's order for
            // deletion instead of opening it.
            ordersByWaiterView.btnDelete.Click();

            ordersByWaiterView.lstSlots.Click(ordersByWaiterView.lstSlots.Items[sourceSlot]);
            var messagePopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
            // Only one answer is given, in priority order: Yes for openCafeSession, No for
            // doNotOpenCafeSession, otherwise OK.
            if (openCafeSession)
            {
                messagePopup.btnYes.Click();
            }
            else if (doNotOpenCafeSession)
            {
                messagePopup.btnNo.Click();
            }
            else
            {
                messagePopup.btnOK.Click();
            }
        }
        // Создание дополнительного заказа
        public static IOrderEditView CreateAdditionalOrder(IOrdersByWaiterView ordersByWaiterView, int slot = 0,
            int table = 0, Section section = null)
        {
            // 0 means "random slot" here, unlike -1 in CreateOrder, so slot index 0 cannot be
            // passed explicitly.
            if (slot == 0)
            {
                slot = RandomDataProvider.GetRandomSlot();
            }

            ordersByWaiterView.lstSlots.Click(ordersByWaiterView.lstSlots.Items[slot]);

            var sectionSchemaPopup = TestContext.ViewManager.WaitForNavigate<ISectionSchemaPopup>();

            if (table == 0)
            {
                // A random table is taken from any section, and the section is then derived from
                // that table unless one was given.
                table = RandomDataProvider.GetRandomTable(null);
            }

            section = section ?? GetSectionByTable(table);

            // Single requires exactly one matching section and one matching table, otherwise it
            // throws.
            sectionSchemaPopup.lstSections.Click(sectionSchemaPopup.lstSections.Items
                .Single(s => section != null && s.Name == section.Name));
            sectionSchemaPopup.lstTables.Click(sectionSchemaPopup.lstTables.Items
                .Single(t => t.Number == table));

            var countPopup = TestContext.ViewManager.WaitForNavigate<ICountPopup>();
            // Additional order on the guest count popup attaches the new order to the table's
            // existing one.
            countPopup.btnAdditionalOrder.Click();

            return TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
        }
        // Удаление продуктов в закрытом заказе
        public static void DeleteOrderItem(IOrderEditView orderEditView)
        {
            // Deletes whatever order items are currently selected; the caller must select them
            // beforehand.
            orderEditView.btnDelete.Click();
        }
        //Удаление модификаторов
        public static void DeleteModifiers(IOrderEditView orderEditView, NomenclatureItem[] modifiers)
        {
            // Each modifier is found by name in the order's items and the first match is selected
            // and deleted, so duplicate names are removed one per list entry; a null array throws
            // on the loop.
            foreach (var modifier in modifiers)
            {
                orderEditView.lstOrderItems.Select(orderEditView.Model.Order.Items
                    .First(m => m.Name == modifier.Name)); //выбираем ранее добавленный модификатор
                orderEditView.btnDelete.Click(); //удаляем
            }
        }
        //Удаление напечатанного блюда
        // removalType - причина удаления блюда,
        // deletionConfirm - пользователь, который одобряет уделания,
        // deleteOrder - нужно ли удалить заказ, 
        // onScreenKeyboard - нужно ли использовать онскрин клаву для ввода комментария, 
        // deletionComment - комментарий к удалению блюда, дефолтное значение
        // userWriteOff - пользователь, за чей счёт списываются блюда
        public static void DeletePrintedOrderItem(IOrderEditView orderEditView, string removalType,
            User deletionConfirm = null, bool? deleteOrder = null, bool timePayStop = false, bool onScreenKeyboard = false,
            string deletionComment = "Комментарий к удалению", User userWriteOff = null)
        {
            // Always true, so a deleteOrder value of true always takes the left-button case below.
            var oneActionOnOrderStopOrderAndCancel = true;
            DeleteOrderItem(orderEditView);
            var removalPopup = TestContext.ViewManager.WaitForNavigate<IChooseRemovalTypePopup>();
            removalPopup.lstRemovalTypes.Click(p => p.Name == removalType);
            // The comment is typed either through the on-screen keyboard popup or straight into
            // the comment field, and the keyboard check box is set to match.
            if (onScreenKeyboard)
            {
                removalPopup.chkKeyboard.IsChecked = true;
                removalPopup.btnComment.Click();
                var keyboardPopup = TestContext.ViewManager.WaitForNavigate<IKeyboardPopup>();
                keyboardPopup.txtInput.Text = deletionComment;
                keyboardPopup.btnOk.Click();
            }
            else
            {
                removalPopup.chkKeyboard.IsChecked = false;
                removalPopup.txtComment.Text = deletionComment;
            }

            removalPopup.btnOk.Click();

            // Only the write-off reason brings up the write-off type popup.
            if (removalType == DishDeletionReasons.WithWrittingOff.Name)
            {
                var chooseWriteOff = TestContext.ViewManager.WaitForNavigate<IChooseWriteoffTypePopup>();
                if (userWriteOff != null)
                {
                    // The write-off type is picked and confirmed only when the current user is the
                    // named user; otherwise nothing is clicked in that popup.
                    if (TestContext.CurrentUserService.Name == userWriteOff.Name)
                    {
                        chooseWriteOff.lstWriteoffTypes.Click(g =>
                            g.Name == "Списание за счет сотрудника, открывшего заказ");
                        chooseWriteOff.btnOk.Click();
                    }
                }
                else
                {
                    // With no write-off user, OK keeps the popup's default choice.
                    chooseWriteOff.btnOk.Click(); //выбираем "Без причины''
                }
            }

            // The confirming user's card is swiped after the removal popups are closed.
            if (deletionConfirm != null)
            {
                TestContext.SlideCardService.Auth(deletionConfirm.Card);
            }

            if (timePayStop)
            {
                // Если таймер закрытия временной оплаты был остановлен, выводится соответствующее сообщение пользователю
                TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnOK.Click();
            }

            // null means no delete-the-order question is expected; true answers with the left
            // button and false with the right.
            if (deleteOrder.HasValue)
            {
                var messagePopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                switch (deleteOrder)
                {
                    case true when oneActionOnOrderStopOrderAndCancel:
                        messagePopup.btnLeft.Click();
                        break;
                    case false:
                        messagePopup.btnRight.Click();
                        break;
                }
            }
        }
        //Создание быстрого чека
        public static IOrderEditView CreateFastChequeOrder(IOrdersByWaiterView ordersByWaiterView)
        {
            // A fast cheque opens an order straight away, without the slot, table and guest
            // popups.
            ordersByWaiterView.btnFastCheque.Click();

            var orderEditView = TestContext.ViewManager.WaitForNavigate<IOrderEditView>();

            // A fast cheque order shows neither the precheque nor the print button.
            Assert.False(orderEditView.btnPrecheque.IsVisible);
            Assert.False(orderEditView.btnPrint.IsVisible);

            return orderEditView;
        }
        //Добавление блюда с произвольной ценой
        public static IOpenPriceEditPopup AddOpenPriceProduct(IOrderEditView orderEditView,
            List<NomenclatureItem> products = null,
            List<NomenclatureItem> groupModifiers = null,
            decimal weight = 0,
            bool noCheckSum = false)
        {
            // Like AddProducts but without waiting after each tap, and the sum is checked once
            // with an assertion rather than a wait.
            var orderSumBefore = 0m;
            var sum = 0m;

            if (products != null)
            {
                orderSumBefore = orderEditView.Model.Sum;
                foreach (var product in products)
                {
                    orderEditView.lstProducts.Click(product.Name);
                    sum = sum + product.Price;
                }
            }

            if (groupModifiers != null)
            {
                var i = 0;
                // Each group modifier is picked from a group modifier popup awaited anew for each
                // index, and its price is added to the expected sum.
                while (i < groupModifiers.Count)
                {
                    TestContext.ViewManager.WaitForNavigate<IGroupModifierPopup>().lstModifiers
                        .Click(model => model.Name == groupModifiers[i].Name);
                    sum = sum + groupModifiers[i].Price;
                    i++;
                }
            }

            if (weight != 0)
            {
                // A null view makes SetAmount skip every screen-specific button and only wait for
                // the amount popup, so the popup must open on its own here; decimal.ToString
                // formats the weight with the current culture.
                SetAmount(null, weight.ToString());
            }

            if (!noCheckSum)
            {
                // Compares right away, so the order sum must already be updated when this line
                // runs.
                Assert.AreEqual(sum, orderEditView.Model.Sum - orderSumBefore,
                    "Проверка суммы блюд.");
            }

            // The open-price popup is expected to be open after the products are added, and it is
            // returned for the caller to fill in.
            return TestContext.ViewManager.WaitForNavigate<IOpenPriceEditPopup>();
        }
        //Назначение блюду количества
        public static void SetAmount(IView view, string value)
        {
            // The view's type only chooses which screen's Amount button is pressed; the screen is
            // fetched again by waiting for navigation, and the argument itself is not clicked.
            if (view is IOrderEditView)
            {
                TestContext.ViewManager.WaitForNavigate<IOrderEditView>().btnAmount.Click();
            }

            if (view is IDeliveryEditView)
            {
                TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>().btnAmount.Click();
            }

            if (view is IDocumentEditView)
            {
                TestContext.ViewManager.WaitForNavigate<IDocumentEditView>().btnAmount.Click();
            }

            if (view is IReturnProductsView)
            {
                TestContext.ViewManager.WaitForNavigate<IReturnProductsView>().btnAmount.Click();
            }

            // For null or any other view type no button is pressed, and the amount popup must
            // already be opening.
            var amountPopup = TestContext.ViewManager.WaitForNavigate<IAmountPopup>();
            amountPopup.numAmount.Value = value;
            amountPopup.btnOk.Click();
        }
        //Редактирование параметров блюда с произвольной ценой
        public static IOrderEditView EditOpenPrice(IView view, decimal openPrice = 0, string comment = null,
            bool deleteComment = false, bool cancelOpenPrice = false)
        {
            // Only from the order edit screen is the open-price editor opened here; for other
            // views the popup must already be open.
            if (view is IOrderEditView)
            {
                TestContext.ViewManager.WaitForNavigate<IOrderEditView>().btnEditProductOpenPrice.Click();
            }

            var popupOpenPriceEdit = TestContext.ViewManager.WaitForNavigate<IOpenPriceEditPopup>();
            // 0 leaves the price as it is, so a price of 0 cannot be set through this parameter.
            if (openPrice != 0)
            {
                popupOpenPriceEdit.numPrice.Value = openPrice.ToString();
            }

            if (comment != null)
            {
                // The keyboard box is cleared so the comment is typed into the field directly.
                popupOpenPriceEdit.chkKeyboard.IsChecked = false;
                popupOpenPriceEdit.txtComment.Text = comment;
            }

            if (deleteComment)
            {
                popupOpenPriceEdit.btnDelete.Click();
            }

            // Cancel or OK closes the popup; either way the order edit screen is awaited and
            // returned.
            if (cancelOpenPrice)
            {
                popupOpenPriceEdit.btnCancel.Click();
            }
            else
            {
                popupOpenPriceEdit.btnOk.Click();
            }

            return TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
        }
        //Редактирование коммента на блюдо [не важно для пречека, для видимости клиенту - ориентируемся на модель]
        public static void EditProductComment(IOrderEditView orderEditView, int orderItem, string comment = "1")
        {
            // orderItem is an index into the list from GetAllComments, and tapping that entry
            // opens its comment editor.
            var itemComments = orderEditView.Model.GetAllComments();
            orderEditView.lstOrderItems.Click(itemComments[orderItem]);
            var productCommentEditPopup = TestContext.ViewManager.WaitForNavigate<IOrderItemProductCommentEditPopup>();
            productCommentEditPopup.txtComment.Text = comment;
            productCommentEditPopup.btnOk.Click();
        }
        //Ограничение на время гостя [TimeLimit]
        public static void SetLimit(IOrderEditView orderEditView, int limit, bool inFact = false)
        {
            orderEditView.btnChangeTimePayServiceTimeLimit.Click();
            var limitPopup = TestContext.ViewManager.WaitForNavigate<ITimeLimitEditPopup>();
            // With inFact the Fact button is pressed and limit is not used; otherwise the limit is
            // typed and confirmed with OK.
            if (inFact)
            {
                limitPopup.btnFact.Click();
            }
            else
            {
                limitPopup.numTime.Value = limit.ToString();
                limitPopup.btnOk.Click();
            }
        }
        //Нажимаем возврат на экране возврата продуктов
        public static void ReturnProducts(IReturnProductsView returnProductsView, User user)
        {
            returnProductsView.btnReturnProducts.Click();
            // The permission popup must appear before the user's card is swiped.
            TestContext.ViewManager.WaitForNavigate<IPermissionPopup>();
            TestContext.SlideCardService.Auth(user.Card);
        }
        //Поиск прошедшего заказа
        public static IPastOrdersPopup SearchPastOrder(IAdditionalOperationsView additionalView, int orderNumber)
        {
            additionalView.btnPastOrders.Click();
            var popUpPastOrders = TestContext.ViewManager.WaitForNavigate<ISearchPastOrdersPopup>();
            // The order number is entered on the numpad and the matching past orders popup is
            // returned.
            popUpPastOrders.numNumber.SetValue(orderNumber);
            popUpPastOrders.btnOk.Click();

            return TestContext.ViewManager.WaitForNavigate<IPastOrdersPopup>();
        }
        //Изменение типа заказа
        public static void ChangeOrderType(IOrderEditView orderEditView, OrderType orderType)
        {
            orderEditView.btnOrderType.Click();
            {
                // The new type is tapped by name in the chooser popup that opens after the order
                // type button.
                TestContext.ViewManager.WaitForNavigate<IChooserPopup>().lstItems
                    .Click(p => p.Name == orderType.Name);
            }
        }
        //Поменять тип оплаты у закрытого заказа
        public static void ChangePaymentTypeInClosedOrder(IClosedOrderView closedOrderView, string newPaymentType)
        {
            closedOrderView.btnChangePaymentType.Click();
            TestContext.ViewManager.WaitForNavigate<IChooserPopup>()
                .lstItems.Click(p => p.Name == newPaymentType);
            // Auth with no argument confirms the change without a specific user's card.
            TestContext.SlideCardService.Auth();
        }
        //Найти закрытый заказ по номеру
        public static IClosedOrderView GetClosedOrder(IAdditionalOperationsView additionalView, int orderNumber)
        {
            additionalView.btnClosedOrders.Click();
            // Taps the closed order whose Number equals orderNumber and returns its detail screen.
            TestContext.ViewManager.WaitForNavigate<ICurrentClosedOrdersView>().lstClosedOrders
                .Click(n => 
                    n.Number == orderNumber);
            return TestContext.ViewManager.WaitForNavigate<IClosedOrderView>();
        }
        //На экране просмотра закрытого заказа, удаляем все оплаты и переходим на экран редактирования заказа
        public static IOrderEditView ReturnToOrderFromPaymentViewWithPaymentRemoval(IPaymentView paymentView)
        {
            // Expected confirmation text that all unposted payments will be deleted; it must match
            // exactly before the left button is pressed.
            var paymentDeletion = "Будут удалены все непроведенные оплаты.";

            paymentView.btnOrder.Click();
            var messagePopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.AreEqual(paymentDeletion, messagePopup.Model.Message);
            messagePopup.btnLeft.Click();

            return TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
        }
        //Ввод текста на попап-клавиатуре
        public static void InsertTextOnPopKeyboard(IKeyboardPopup popupKeyboard, string text, bool pressOk = true)
        {
            // The popup passed in is replaced by the one obtained from waiting for navigation.
            popupKeyboard = TestContext.ViewManager.WaitForNavigate<IKeyboardPopup>();
            popupKeyboard.txtInput.Text = text;
            // pressOk false leaves the keyboard popup open with the text typed.
            if (pressOk)
            {
                popupKeyboard.btnOk.Click();
            }
        }
        //Добавление гостя с экрана редактирования заказа на кнопку "Добавить гостя"
        // ReSharper disable once MethodTooLong
        public static void AddGuestOnBtnPlus(IOrderEditView orderEditView, User user, int guestCount = 0)
        {
            // The do-while adds at least one guest even for guestCount 0 or 1; it stops once the
            // button turns inactive or the count is reached, so guestCount 3 gives at most 3 taps,
            // each confirmed with the user's card.
            var userCount = 0;
            do
            {
                orderEditView.btnAddGuest.Click();
                TestContext.SlideCardService.Auth(user.Card);
                userCount++;
            } while (orderEditView.btnAddGuest.IsActive && userCount < guestCount);
        }
        //Поиск блюда на экране остатков из расширенного поиска
        public static void SearchProduct(IView currentView, string productName)
        {
            // Only the product stocks screen is supported; other views throw before any popup is
            // awaited.
            switch (currentView)
            {
                case IProductStocksView view:
                    view.btnSelectProductAndShowAssemblyChart.Click();
                    break;
                default:
                    throw new ArgumentException($"Unsupported view type '{currentView.TypeName}'");
            }

            var advancedSearchPopup = TestContext.ViewManager.WaitForNavigate<IAdvancedProductSearchPopup>();
            // Last picks the final entry with that display name, and throws if none matches.
            advancedSearchPopup.lstItems.Click(
                advancedSearchPopup.Model.Items.Last(p => p.DisplayName == productName));
        }
        //Отмена пречека
        public static void CancelPrecheque(IOrderEditView orderEditView, User user)
        {
            // Arguments are checked before any UI action, so a null argument leaves the screen
            // untouched.
            if (orderEditView == null)
                throw new ArgumentNullException(nameof(orderEditView));

            if (user == null)
                throw new ArgumentNullException(nameof(user));

            orderEditView.btnCancelPrecheque.Click();
            // Cancelling a precheque needs the permission popup to be confirmed with the user's
            // card.
            TestContext.ViewManager.WaitForNavigate<IPermissionPopup>();
            TestContext.SlideCardService.Auth(user.Card);
        }
        //Смена прайс-листа для заказа
        public static IOrderEditView ChangePriceForOrder(IOrderEditView orderEditView, string priceListName, string card)
        {
            //Нажимаем на кнопку выбора прайс-листа
            orderEditView.btnSelectAdditionalInactivePriceListDocument.Click();

            //Выбираем прайс-лист
            var priceListDocumentChooserPopup = TestContext.ViewManager.WaitForNavigate<IPriceListDocumentChooserPopup>();
            // Last with an exact name match picks the final list entry of that name and throws if
            // there is none.
            var priceList = priceListDocumentChooserPopup.lstItems.Items.ToList();
            priceListDocumentChooserPopup.lstItems.Click(priceList.Last(p => p.Name == priceListName));

            //Нажимаем Ок
            priceListDocumentChooserPopup.btnOk.Click();

            //Вводим карту
            TestContext.SlideCardService.Auth(card);

            // After the card swipe the order edit screen is awaited and returned.
            return TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
        }
        //Смена прайс-листа для блюда
        // ReSharper disable once UnusedMethodReturnValue.Global
        public static IOrderEditView ChangePriceForDish(IOrderEditView orderEditView, string productName,
            string priceListName, string card)
        {
            //Выбор блюда из заказа
            var orderItemModel = orderEditView.lstOrderItems.Items;
            // The last order line with that product name is the one repriced.
            orderEditView.lstOrderItems.Click(orderItemModel.Last(p => p.Name == productName));

            //Нажимаем на кнопку смены прайс-листа
            orderEditView.btnChangePriceListDocument.Click();

            //Выбираем прайс-лист
            var priceListDocumentChooserPopup =
                TestContext.ViewManager.WaitForNavigate<IPriceListDocumentChooserPopup>();
            // Unlike the order-level change, the price list here is matched by name prefix, and
            // the last match in the list wins.
            var priceList = priceListDocumentChooserPopup.lstItems.Items.ToList();
            priceListDocumentChooserPopup.lstItems
                .Click(priceList.Last(p => p.Name.StartsWith(priceListName)));

            //Нажимаем Ок
            priceListDocumentChooserPopup.btnOk.Click();

            //Вводим карту
            TestContext.SlideCardService.Auth(card);

            return TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
        }
        //Внесение в кассу денег на сумму долга по официанту
        public static void IntroductionDebts(IWaiterDebtListView waiterDebtView, decimal sum, int exactSum,
            string waiter = null)
        {
            // Single throws unless exactly one debt row belongs to that waiter; with a null waiter
            // the pay-in popup must open without a row tap.
            if (waiter != null)
            {
                waiterDebtView.lstDebts.Click(waiterDebtView.lstDebts.Items
                    .Single(w => w.Waiter.Name == waiter));
            }

            var payInOutPopup = TestContext.ViewManager.WaitForNavigate<IPayInOutPopup>();
            // A fixed comment is always filled in before the sums.
            payInOutPopup.txtComment.Text = "comment";
            // Only whether exactSum is non-zero matters; its value is not entered anywhere.
            if (exactSum != 0)
            {
                payInOutPopup.btnExactSum.Click();
            }

            // A non-zero sum is typed after the exact-sum button is pressed.
            if (sum != 0)
            {
                payInOutPopup.numSum.SetValue(sum);
            }

            payInOutPopup.btnDo.Click();

            // Paying in needs permission, confirmed without a card argument, and the flow ends
            // back on the debt list.
            TestContext.ViewManager.WaitForNavigate<IPermissionPopup>();
            TestContext.SlideCardService.Auth();
            TestContext.ViewManager.WaitForNavigate<IWaiterDebtListView>();
        }
        //Нажимаем на кнопку погашения долга
        public static void DebtVerification(IWaiterDebtListView waiterDebtView, User waiter = null)
        {
            // A given waiter's card is swiped, and the expected message names that waiter.
            if (waiter != null)
            {
                TestContext.SlideCardService.Auth(waiter.Card);
            }

            // Without a waiter, the message is the current user's.
            var userDebt = $"У сотрудника {waiter?.Name ?? TestContext.CurrentUserService.Name} нет задолженности.";

            var messagePopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
            // The popup must say that the employee has no debt, then OK returns to the debt list.
            Assert.AreEqual(messagePopup.Model.Message, userDebt, "Проверка, что у сотрудника нет задолженности");
            messagePopup.btnOK.Click();
            TestContext.ViewManager.WaitForNavigate<IWaiterDebtListView>();
        }
        //Удаление блюда по его позиции
        public static void DeleteOrderItemsByPositions(IOrderEditView orderEditView, int[] positions)
        {
            // Positions are zero-based indices into lstOrderItems.Items; ElementAt throws for an
            // index past the end. Delete is pressed once after all of them are selected.
            foreach (var t in positions)
            {
                orderEditView.lstOrderItems.Select(orderEditView.lstOrderItems.Items.ElementAt(t));
            }
            orderEditView.btnDelete.Click();
        }
        //Печатает элемент(блюдо или модификатор) из заказа по указанной позиции
        public static void PrintOrderItemsByPositions(IOrderEditView orderEditView, int[] positions)
        {
            foreach (var t in positions)
            {
                orderEditView.lstOrderItems.Select(orderEditView.lstOrderItems.Items.ElementAt(t));
            }

            // Printing a selection brings up the print question popup, answered here with the left
            // button.
            orderEditView.btnPrint.Click();
            TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnLeft.Click();
        }
        //Изменение количества гостей
        public static void ChangeGuestCount(IOrderEditView orderEditView, int guestCount, User confirmUser = null)
        {
            orderEditView.btnGuestCount.Click();

            // The confirming user's PIN is typed into the expanded permission popup before the
            // guest count popup is awaited.
            if (confirmUser != null)
            {
                var permissionPopup = TestContext.ViewManager.WaitForNavigate<IPermissionPopup>();
                permissionPopup.chkExpand.IsChecked = true;
                permissionPopup.numCard.Value = confirmUser.Pin;
            }

            var countPopup = TestContext.ViewManager.WaitForNavigate<ICountPopup>();
            // Counts above 8 go through the numpad. For 0 or a negative count no button is
            // clicked and the popup stays open.
            if (guestCount > 8)
            {
                countPopup.btnMore.Click();
                var numpadPopup = TestContext.ViewManager.WaitForNavigate<INumpadPopup>();
                numpadPopup.numCount.Value = $"{guestCount}";
                numpadPopup.btnOk.Click();
            }
            else
            {
                switch (guestCount)
                {
                    case 1:
                        countPopup.btnGuestCount1.Click();
                        break;
                    case 2:
                        countPopup.btnGuestCount2.Click();
                        break;
                    case 3:
                        countPopup.btnGuestCount3.Click();
                        break;
                    case 4:
                        countPopup.btnGuestCount4.Click();
                        break;
                    case 5:
                        countPopup.btnGuestCount5.Click();
                        break;
                    case 6:
                        countPopup.btnGuestCount6.Click();
                        break;
                    case 7:
                        countPopup.btnGuestCount7.Click();
                        break;
                    case 8:
                        countPopup.btnGuestCount8.Click();
                        break;
                }
            }
        }
        //Печать элементов(блюд или модификаторов) из заказа
        public static void PrintOrderItems(IOrderEditView orderEditView, bool? printSelected = null)
        {
            // null expects no print question popup; true answers with the left button and false
            // with the middle one.
            orderEditView.btnPrint.Click();
            if (printSelected != null)
            {
                var messagePopup = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                switch (printSelected)
                {
                    case true:
                        messagePopup.btnLeft.Click();
                        break;
                    default:
                        messagePopup.btnMiddle.Click();
                        break;
                }
            }
        }

        //Переход на заказ по номеру стола по кнопке "Гости"
        public static void GoToOrderByTableNumber(IAdditionalOperationsView additionalOperationsView, int table)
        {
            // Forced navigation to the orders-by-waiter screen comes first, whichever view is
            // passed in; the section schema is opened from there and the table is tapped.
            TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().btnSectionSchema.Click();
            var sectionSchemaView = TestContext.ViewManager.WaitForNavigate<ISectionSchemaView>();

            sectionSchemaView.lstTables.Click(p => p.Number == table);
        }

        public static void FindGuestByGuestsList(IAdditionalOperationsView additionalOperationsView, string guestName, string searchString = null)
        {
            additionalOperationsView.btnCustomers.Click();
            var customersSearch = TestContext.ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            // The search field gets searchString when given, else the guest's name, but the result
            // is always matched on guestName.
            if (searchString == null)
            {
                customersSearch.txtSearchString.Text = guestName;
            }
            else
            {
                customersSearch.txtSearchString.Text = searchString;
            }
            // Waits until exactly one list item has that display name; zero or several matches
            // keep the wait going.
            WaitHelper.WaitForEquals(() => customersSearch.lstItems.Items.Where(p => p.DisplayName == guestName).Count(), 1, "Найден один гость с именем " + guestName);
        }
    }
}
