/*
 * Drives the front-end UI through order move workflows in automated tests: moving a whole order to
 * another table, moving selected order items to other orders of the same or another waiter,
 * merging orders and changing an order's waiter. Each method clicks a control on the given view,
 * then waits through TestContext.ViewManager for the popup it expects next and acts on that popup,
 * so the steps inside a method must follow the order in which the application opens its popups.
 * Card authorizations through TestContext.SlideCardService answer permission prompts at the points
 * where a method expects them. Lookups by name or number use Single, which throws when no entry or
 * more than one entry matches.
 */
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Exceptions;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Controls;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon
{
    internal static class MovingOperations
    {
        /// <summary>
        /// Moves the whole order to a table chosen by number, or, when a section is given, by
        /// clicking that section and then the table on the section schema. After the table is
        /// chosen, the optional steps run in a fixed order: the time-billing stop prompt, the
        /// confirmation card, then reservation handling. The move popup captured at the start is
        /// closed at the end.
        /// </summary>
        public static void TransferOrder(IOrderEditView orderEditView, int table, Section section = null, User confirmationUser = null, bool timePayStop = false, bool cancelReserve = false, bool ignoreReserve = false)
        {
            orderEditView.btnMove.Click();
            var orderMovePopup = TestContext.ViewManager.WaitForNavigate<IOrderMovePopup>();
            orderMovePopup.btnMoveToAnotherTable.Click();

            var tableNumberPopup = TestContext.ViewManager.WaitForNavigate<ITableNumberPopup>();

            if (section != null)
            {
                tableNumberPopup.btnSectionSchema.Click();
                var sectionSchemaPopup = TestContext.ViewManager.WaitForNavigate<ISectionSchemaPopup>();
                // Single needs exactly one section with this name and, on the next line, exactly
                // one table with this number in that section.
                sectionSchemaPopup.lstSections.Click(sectionSchemaPopup.lstSections.Items.Single(s => s.Name == section.Name));
                sectionSchemaPopup.lstTables.Click(sectionSchemaPopup.lstTables.Items.Single(t => t.Number == table));
            }
            else
            {
                tableNumberPopup.numNumber.SetValue(table);
                tableNumberPopup.btnOk.Click();
            }

            if (timePayStop)
            {
                if (confirmationUser != null)
                {
                    // When both timePayStop and confirmationUser are set, the card is authorized
                    // here before the billing prompt and again after it, in the step below.
                    TestContext.SlideCardService.Auth(confirmationUser.Card);
                }
                var messagePopupByTimePayStop = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                // The test fails here if the popup text does not contain the expected billing-stop
                // phrase.
                Assert.That(messagePopupByTimePayStop.Model.Message, Does.Contain("Остановить тарификацию?"), "Проверка сообщения об остановке повременной услуги.");
                messagePopupByTimePayStop.btnOK.Click();
            }

            if (confirmationUser != null)
            {
                TestContext.SlideCardService.Auth(confirmationUser.Card);
            }

            if (cancelReserve)
            {
                // Picks the first choice, confirms the message that follows, then picks the second
                // choice through the same chooser reference, so the chooser must still accept
                // clicks after the message closes.
                var chooserPopup = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
                chooserPopup.lstItems.Click(chooserPopup.lstItems.Items.Single(i => i.Name == "Снять банкет (гость не придет)"));

                TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnOK.Click();

                chooserPopup.lstItems.Click(chooserPopup.lstItems.Items.Single(i => i.Name == "Гость не пришел"));
            }

            if (ignoreReserve)
            {
                // If cancelReserve and ignoreReserve are both true, this waits for a second
                // chooser after the reservation-cancel sequence.
                var chooserPopup = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
                chooserPopup.lstItems.Click(chooserPopup.lstItems.Items.Single(i => i.Name == "Перенести заказ (игнорировать банкет)"));
            }

            orderMovePopup.btnClose.Click();
        }

        /// <summary>
        /// Перенести блюда(я) в другой заказ того же официанта
        /// </summary>
        public static IOrderEditView MoveDishesToOtherOrderOfSameWaiter(IOrderEditView orderEditView, IReadOnlyCollection<IOrderItemModel> items, int tables, int slot, Section section = null, User confirmationUser = null, bool timePayStop = false, bool isDishPrinted = false)
        {
            // Items are selected one by one in the list; an empty collection leaves nothing
            // selected before the move button is pressed.
            foreach (var item in items)
            {
                orderEditView.lstOrderItems.Select(item);
            }
            orderEditView.btnMove.Click();

            var orderMovePopup = TestContext.ViewManager.WaitForNavigate<IOrderMovePopup>();
            orderMovePopup.btnMoveDishesToOtherOrderOfSameWaiter.Click();

            var waiterOrdersPopup = TestContext.ViewManager.WaitForNavigate<IWaiterOrdersPopup>();
            // slot is used directly as an index into the slot list, so it must fall within the
            // list's range.
            waiterOrdersPopup.lstSlots.Click(waiterOrdersPopup.lstSlots.Items[slot]);
            var numberPopup = TestContext.ViewManager.WaitForNavigate<ITableNumberPopup>();
            // The value typed here is the table number for the target order.
            numberPopup.numNumber.SetValue(tables);
            numberPopup.btnOk.Click();

            if (isDishPrinted)
            {
                // confirmationUser is dereferenced without a null check, so it must be supplied
                // whenever isDishPrinted is true.
                TestContext.SlideCardService.Auth(confirmationUser.Card);
            }

            if (timePayStop)
            {
                if (confirmationUser != null)
                {
                    TestContext.SlideCardService.Auth(confirmationUser.Card);
                }
                var messagePopupByTimePayStop = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                Assert.That(messagePopupByTimePayStop.Model.Message, Does.Contain("Остановить тарификацию?"), "Проверка сообщения об остановке повременной услуги.");
                messagePopupByTimePayStop.btnOK.Click();
            }
            // Returns the order edit view the application shows once the move has finished.
            return TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
        }

        /// <summary>
        /// Stops right after choosing the move option and the optional card authorization; no slot
        /// is picked, so the caller must handle whatever popup appears next.
        /// </summary>
        public static void MoveOrderItemsToAnotherOrderOfSameWaiter(IOrderEditView orderEditView, IReadOnlyCollection<IOrderItemModel> items, User movingConfirm = null)
        {
            foreach (var item in items)
            {
                orderEditView.lstOrderItems.Select(item);
            }
            orderEditView.btnMove.Click();

            var orderMovePopup = TestContext.ViewManager.WaitForNavigate<IOrderMovePopup>();
            orderMovePopup.btnMoveDishesToOtherOrderOfSameWaiter.Click();
            if (movingConfirm != null)
            {
                TestContext.SlideCardService.Auth(movingConfirm.Card);
            }
        }

        public static void MergeOrders(IView view, string waiterName = null, int slot = 0, User confirmationUser = null, bool timePayStop = false, bool isDishPrinted = false)
        {
            // Only the type of view is checked; the order edit view is fetched again from the view
            // manager. For other views the caller must already be on the way to the all-tables
            // view.
            if (view is IOrderEditView)
            {
                TestContext.ViewManager.WaitForNavigate<IOrderEditView>().btnMove.Click();

                var orderMovePopup = TestContext.ViewManager.WaitForNavigate<IOrderMovePopup>();
                orderMovePopup.btnMergeOrders.Click();
            }

            TestContext.ViewManager.WaitForNavigate<IOrdersByAllTablesView>().btnByWaiters.Click();

            var ordersByWaiterView = TestContext.ViewManager.WaitForNavigate<IOrdersByWaiterView>();
            // Without waiterName no waiter group or slot is clicked, and slot is ignored.
            if (waiterName != null)
            {
                ordersByWaiterView.lstSlotGroups.Click(w => w.WaiterName == waiterName);
                ordersByWaiterView.lstSlots.Click(ordersByWaiterView.lstSlots.Items[slot]);
            }

            if(isDishPrinted)
            {
                // As in the other methods, confirmationUser must be non-null when isDishPrinted is
                // true.
                TestContext.SlideCardService.Auth(confirmationUser.Card);
            }

            if (timePayStop)
            {
                // Unlike TransferOrder, the billing-stop message is confirmed without checking its
                // text.
                TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnOK.Click();
            }
        }

        /// <summary>
        /// Перенести блюда(я) в существующий заказ того же официанта
        /// </summary>
        public static IOrderEditView MoveDishesToExistingOrderOfSameWaiter(IOrderEditView orderEditView, IReadOnlyCollection<IOrderItemModel> items, User confirmationUser = null, int slot = 0)
        {
            foreach (var item in items)
            {
                orderEditView.lstOrderItems.Select(item);
            }

            orderEditView.btnMove.Click();

            var moveDialogView = TestContext.ViewManager.WaitForNavigate<IOrderMovePopup>();
            moveDialogView.btnMoveDishesToOtherOrderOfSameWaiter.Click();

            var tablesView = TestContext.ViewManager.WaitForNavigate<IWaiterOrdersPopup>();
            tablesView.lstSlots.Click(tablesView.lstSlots.Items[slot]);

            // The current view is read once, without waiting, and the branch taken depends on it:
            // a permission popup gets the card, a message popup backs out of the whole move, and
            // the order edit view or no view means the move went through.
            var view = TestContext.ViewManager.GetCurrentView<IView>();
            switch (view)
            {
                case IPermissionPopup _:
                    TestContext.SlideCardService.Auth(confirmationUser.Card);
                    break;
                case IMessagePopup messagePopup:
                    messagePopup.btnOK.Click();
                    // After the message, the slot popup is cancelled and the move popup closed, so
                    // the method still ends on the order edit view it waits for below.
                    tablesView.btnCancel.Click();
                    moveDialogView.btnClose.Click();
                    break;
                case IOrderEditView _:
                case null:
                    break;
                default:
                    // Any other view fails the test with the unexpected view attached.
                    throw new UnexpectedViewException(view);
            }

            return TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
        }

        public static IOrdersByWaiterView MoveDishesToNewOrderOfOtherWaiter(IOrderEditView orderEditView, IReadOnlyCollection<IOrderItemModel> items, User waiter = null, User confirmationUser = null)
        {
            foreach (var item in items)
            {
                orderEditView.lstOrderItems.Select(item);
            }

            orderEditView.btnMove.Click();

            var moveDialogView = TestContext.ViewManager.WaitForNavigate<IOrderMovePopup>();
            moveDialogView.btnMoveDishesToNewOrderOfOtherWaiter.Click();

            var view = TestContext.ViewManager.GetCurrentView<IView>();
            switch (view)
            {
                case IStringSearchWaiterPopup waiterSearchPopup:
                    // Last picks the final entry whose display name equals the waiter's name and
                    // throws if none matches, so waiter must be non-null whenever the search popup
                    // appears.
                    waiterSearchPopup.lstItems.Click(waiterSearchPopup.Model.Items.Last(w => w.DisplayName == waiter.Name));
                    view = TestContext.ViewManager.GetCurrentView<IView>();
                    // After a waiter is chosen, only a permission prompt or a message popup is
                    // handled; no view is taken as in the outer switch, and any other view ends in
                    // the exception below.
                    switch (view)
                    {
                        case null:
                            break;
                        case IPermissionPopup _:
                            TestContext.SlideCardService.Auth(confirmationUser.Card);
                            break;
                        case IMessagePopup messagePopup:
                            messagePopup.btnOK.Click();
                            break;
                        default:
                            throw new System.ArgumentException($"Unsupported view type '{view.TypeName}'");
                    }
                    break;
                case IMessagePopup messagePopup:
                    messagePopup.btnOK.Click();
                    // A message here ends the move without choosing a waiter; the move popup is
                    // closed before waiting for the orders-by-waiter view.
                    moveDialogView.btnClose.Click();
                    break;
                case IOrderEditView _:
                case null:
                    break;
                default:
                    throw new UnexpectedViewException(view);
            }

            // Every branch that does not throw ends by waiting for the orders-by-waiter view.
            return TestContext.ViewManager.WaitForNavigate<IOrdersByWaiterView>();
        }

        public static void ChangeOrderWaiter(IOrderEditView orderEditView, User waiter, User confirmingUser = null)
        {
            orderEditView.btnOrderWaiter.Click();

            TestContext.ViewManager.WaitForNavigate<IStringSearchWaiterPopup>().lstItems.Click(x => x.DisplayName == waiter.Name);

            // Without confirmingUser the card from Users.Admin confirms the waiter change.
            TestContext.SlideCardService.Auth(confirmingUser == null ? Users.Admin.Card : confirmingUser.Card);
        }
    }
}
