/*
 * Adds fluent extension methods to the delivery view interfaces. Each one rejects a null receiver,
 * then passes the call to the static method of the same name in one of four operation classes,
 * with every other argument unchanged and in the same order. The regions group the methods by that
 * target class. No state is kept here, and any return value is handed straight back. Overloads for
 * IDeliveryEditView, IDeliveryOrderClosedView and IDeliveriesListView are picked from the declared
 * type of the receiver at compile time, not from its runtime type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.DeliveryCommon;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>
    /// The class is static and top-level, which C# requires for extension methods. Every member
    /// carries DebuggerStepThrough, so stepping into a call skips the wrapper and lands in the
    /// operation method, and breakpoints inside the wrapper body are not hit.
    /// </summary>
    public static class OperationBindingsExtensions
    {
        #region Operations/DeliveryCheckActiveFieldsAndButtons

        /// <summary>
        /// The receiver needs an explicit check because an extension method can be called on a null
        /// reference without failing at the call site. With isActive left at its default, the
        /// callee gets true.
        /// </summary>
        [DebuggerStepThrough]
        public static void CheckBlackListFiels(this IDeliveryEditView view, bool isActive = true)
        {
            // The string passed to ArgumentNullException is the parameter's own name, so the
            // exception's ParamName points at the receiver. isActive is a value type and needs no
            // check.
            if (view == null)
                throw new ArgumentNullException("view");

            // The receiver's declared type here is IDeliveryEditView, and that picks which
            // CheckBlackListFiels overload in DeliveryCheckActiveFieldsAndButtons is bound.
            DeliveryCheckActiveFieldsAndButtons.CheckBlackListFiels(view, isActive);
        }

        /// <summary>
        /// This is the same guard as the edit-view overload, applied to the closed-order view. The
        /// declared parameter type again picks the matching target overload.
        /// </summary>
        [DebuggerStepThrough]
        public static void CheckBlackListFiels(this IDeliveryOrderClosedView view, bool isActive = true)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCheckActiveFieldsAndButtons.CheckBlackListFiels(view, isActive);
        }

        /// <summary>
        /// Only deliveryEdit is checked. status is a NewDeliveryState, not the DeliveryStatus taken
        /// by DelCheckActiveFieldsClosed, so a value of one type cannot be passed to the other
        /// without conversion.
        /// </summary>
        [DebuggerStepThrough]
        public static void CheckDeliveryActiveFields(this IDeliveryEditView deliveryEdit, NewDeliveryState status)
        {
            if (deliveryEdit == null)
                throw new ArgumentNullException("deliveryEdit");

            DeliveryCheckActiveFieldsAndButtons.CheckDeliveryActiveFields(deliveryEdit, status);
        }

        /// <summary>
        /// Both flags have defaults. A bare call passes isActive true and isCopy false, and
        /// CheckDeliveryBillButton(false) passes isActive false with isCopy still false. To set
        /// isCopy alone, name it: isCopy: true.
        /// </summary>
        [DebuggerStepThrough]
        public static void CheckDeliveryBillButton(this IDeliveryEditView view, bool isActive = true, bool isCopy = false)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCheckActiveFieldsAndButtons.CheckDeliveryBillButton(view, isActive, isCopy);
        }

        /// <summary>
        /// This mirrors the edit-view overload for the closed-order view, with the same defaults,
        /// so a call behaves the same whichever of the two views the test holds.
        /// </summary>
        [DebuggerStepThrough]
        public static void CheckDeliveryBillButton(this IDeliveryOrderClosedView view, bool isActive = true, bool isCopy = false)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCheckActiveFieldsAndButtons.CheckDeliveryBillButton(view, isActive, isCopy);
        }

        /// <summary>
        /// This takes no arguments beyond the view. It pairs with the closed-view overload below,
        /// and the receiver's declared type picks which target runs.
        /// </summary>
        [DebuggerStepThrough]
        public static void CheckDeliveryEditableCustomerFields(this IDeliveryEditView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCheckActiveFieldsAndButtons.CheckDeliveryEditableCustomerFields(view);
        }

        /// <summary>
        /// This is the closed-view counterpart of the editable-customer-fields check. It forwards
        /// only the non-null view.
        /// </summary>
        [DebuggerStepThrough]
        public static void CheckDeliveryEditableCustomerFields(this IDeliveryOrderClosedView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCheckActiveFieldsAndButtons.CheckDeliveryEditableCustomerFields(view);
        }

        /// <summary>
        /// This is the closed-view variant of the not-editable check. Its edit-view twin follows,
        /// so callers get the same method name on both interfaces.
        /// </summary>
        [DebuggerStepThrough]
        public static void CheckDeliveryNotEditableCustomerFields(this IDeliveryOrderClosedView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCheckActiveFieldsAndButtons.CheckDeliveryNotEditableCustomerFields(view);
        }

        /// <summary>
        /// This is the edit-view variant of the not-editable check. It forwards only the receiver
        /// after the null guard.
        /// </summary>
        [DebuggerStepThrough]
        public static void CheckDeliveryNotEditableCustomerFields(this IDeliveryEditView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCheckActiveFieldsAndButtons.CheckDeliveryNotEditableCustomerFields(view);
        }

        /// <summary>
        /// isActive defaults to true here too. Passing false forwards false; whatever either value
        /// means is decided by the operation class.
        /// </summary>
        [DebuggerStepThrough]
        public static void CheckProblemFields(this IDeliveryEditView view, bool isActive = true)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCheckActiveFieldsAndButtons.CheckProblemFields(view, isActive);
        }

        /// <summary>
        /// This is the closed-view overload of CheckProblemFields, with the same isActive default
        /// as the edit-view one.
        /// </summary>
        [DebuggerStepThrough]
        public static void CheckProblemFields(this IDeliveryOrderClosedView view, bool isActive = true)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCheckActiveFieldsAndButtons.CheckProblemFields(view, isActive);
        }

        /// <summary>
        /// The parameter name starts with a capital letter, and the same text is used in the
        /// exception so ParamName still matches it. status is passed through without checking its
        /// value.
        /// </summary>
        [DebuggerStepThrough]
        public static void DelCheckActiveFieldsClosed(this IDeliveryOrderClosedView DeliveryOrderClosed, DeliveryStatus status)
        {
            if (DeliveryOrderClosed == null)
                throw new ArgumentNullException("DeliveryOrderClosed");

            DeliveryCheckActiveFieldsAndButtons.DelCheckActiveFieldsClosed(DeliveryOrderClosed, status);
        }

        /// <summary>
        /// There are eighteen flags, all positional with no defaults, so every call must supply
        /// each one. delivered, notDelivered, close and notClosed are bool? and may be null, which
        /// is forwarded as null. Because every flag is a bool, swapping two positions still
        /// compiles, so named arguments at call sites keep each flag on its button.
        /// </summary>
        [DebuggerStepThrough]
        public static void DeliveryClosedCheckButtons(this IDeliveryOrderClosedView closedDelivery,
                                                      bool cancelOrder,
                                                      bool unconfirm,
                                                      bool print,
                                                      bool send,
                                                      bool? delivered,
                                                      bool? notDelivered,
                                                      bool? close,
                                                      bool? notClosed,
                                                      bool back,
                                                      bool toOrder,
                                                      bool dataEdit,
                                                      bool problem,
                                                      bool payments,
                                                      bool deliveryBill,
                                                      bool apply,
                                                      bool cancel,
                                                      bool printCashMemo,
                                                      bool storno)
        {
            // Only the view is checked here. The nullable flags are allowed to be null and reach
            // the callee unchanged.
            if (closedDelivery == null)
                throw new ArgumentNullException("closedDelivery");

            // The arguments go out in exactly the declared order. Reordering either this list or
            // the parameter list would shift flags onto other buttons without a compile error.
            DeliveryCheckActiveFieldsAndButtons.DeliveryClosedCheckButtons(closedDelivery,
                                                                           cancelOrder,
                                                                           unconfirm,
                                                                           print,
                                                                           send,
                                                                           delivered,
                                                                           notDelivered,
                                                                           close,
                                                                           notClosed,
                                                                           back,
                                                                           toOrder,
                                                                           dataEdit,
                                                                           problem,
                                                                           payments,
                                                                           deliveryBill,
                                                                           apply,
                                                                           cancel,
                                                                           printCashMemo,
                                                                           storno);
        }

        /// <summary>
        /// There are fifteen flags, with print and cooked as bool?. Compared with the closed-view
        /// check, this one adds cooked and lacks notDelivered, notClosed, printCashMemo and storno.
        /// Here delivered and close are plain bool, so null cannot be passed for them.
        /// </summary>
        [DebuggerStepThrough]
        public static void DeliveryEditCheckButtons(this IDeliveryEditView deliveryEdit,
                                                    bool cancelOrder,
                                                    bool unconfirm,
                                                    bool? print,
                                                    bool? cooked,
                                                    bool send,
                                                    bool delivered,
                                                    bool close,
                                                    bool back,
                                                    bool toOrder,
                                                    bool dataEdit,
                                                    bool problem,
                                                    bool payments,
                                                    bool deliveryBill,
                                                    bool apply,
                                                    bool cancel)
        {
            if (deliveryEdit == null)
                throw new ArgumentNullException("deliveryEdit");

            // The order matches the parameters one for one. For example, the fourth value passed
            // is cooked, and it lands in the callee's fourth slot.
            DeliveryCheckActiveFieldsAndButtons.DeliveryEditCheckButtons(deliveryEdit,
                                                                         cancelOrder,
                                                                         unconfirm,
                                                                         print,
                                                                         cooked,
                                                                         send,
                                                                         delivered,
                                                                         close,
                                                                         back,
                                                                         toOrder,
                                                                         dataEdit,
                                                                         problem,
                                                                         payments,
                                                                         deliveryBill,
                                                                         apply,
                                                                         cancel);
        }

        #endregion

        #region Operations/DeliveryCommonOperations

        /// <summary>
        /// orderComment is not checked here, so a null or empty comment reaches
        /// DeliveryCommonOperations as given.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddDeliveryOrderCommentByKeyboard(this IDeliveryEditView deliveryEditView, string orderComment)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCommonOperations.AddDeliveryOrderCommentByKeyboard(deliveryEditView, orderComment);
        }

        /// <summary>
        /// This takes only the view and forwards it once the view is known to be non-null.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddGuestByDiscountPopup(this IDeliveryEditView deliveryEditView)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCommonOperations.AddGuestByDiscountPopup(deliveryEditView);
        }

        /// <summary>
        /// products defaults to null and is forwarded as null. How a missing list is handled is up
        /// to DeliveryCommonOperations.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddProducts(this IDeliveryEditView deliveryEditView, IEnumerable<NomenclatureItem> products = null)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCommonOperations.AddProducts(deliveryEditView, products);
        }

        /// <summary>
        /// This works on the closed-order view only; there is no edit-view overload of
        /// CancelDelivery in this class.
        /// </summary>
        [DebuggerStepThrough]
        public static void CancelDelivery(this IDeliveryOrderClosedView deliveryOrderClosedView)
        {
            if (deliveryOrderClosedView == null)
                throw new ArgumentNullException("deliveryOrderClosedView");

            DeliveryCommonOperations.CancelDelivery(deliveryOrderClosedView);
        }

        /// <summary>
        /// statusList is not enumerated here. A lazy sequence is first evaluated, if at all, inside
        /// the callee, and a null list is not rejected.
        /// </summary>
        [DebuggerStepThrough]
        public static void ChangeDeliveryStatus(this IDeliveriesListView deliveryListView, IEnumerable<DeliveryStatus> statusList, int deliveryNumber, OrderType deliveryType)
        {
            if (deliveryListView == null)
                throw new ArgumentNullException("deliveryListView");

            DeliveryCommonOperations.ChangeDeliveryStatus(deliveryListView, statusList, deliveryNumber, deliveryType);
        }

        /// <summary>
        /// deliveryNumber is an int passed without range checks, so zero or a negative number
        /// reaches the callee unchanged.
        /// </summary>
        [DebuggerStepThrough]
        public static void CheckDeliveryIsNotOpened(this IDeliveriesListView deliveryListView, int deliveryNumber)
        {
            if (deliveryListView == null)
                throw new ArgumentNullException("deliveryListView");

            DeliveryCommonOperations.CheckDeliveryIsNotOpened(deliveryListView, deliveryNumber);
        }

        /// <summary>
        /// deliveryType is the same OrderType used by ChangeDeliveryStatus and CloseDeliveryFast,
        /// and it is passed through as given.
        /// </summary>
        [DebuggerStepThrough]
        public static void ChoiceDeliveryType(this IDeliveryEditView deliveryEditView, OrderType deliveryType)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCommonOperations.ChoiceDeliveryType(deliveryEditView, deliveryType);
        }

        /// <summary>
        /// This is the edit-view overload of CloseDelivery. The overload below does the same for
        /// the closed-order view.
        /// </summary>
        [DebuggerStepThrough]
        public static void CloseDelivery(this IDeliveryEditView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.CloseDelivery(view);
        }

        /// <summary>
        /// This is the closed-order counterpart; the target overload is picked by this parameter's
        /// declared type.
        /// </summary>
        [DebuggerStepThrough]
        public static void CloseDelivery(this IDeliveryOrderClosedView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.CloseDelivery(view);
        }

        /// <summary>
        /// This acts on the list view by number and type, so no opened delivery view is needed
        /// first.
        /// </summary>
        [DebuggerStepThrough]
        public static void CloseDeliveryFast(this IDeliveriesListView deliveryListView, int deliveryNumber, OrderType deliveryType)
        {
            if (deliveryListView == null)
                throw new ArgumentNullException("deliveryListView");

            DeliveryCommonOperations.CloseDeliveryFast(deliveryListView, deliveryNumber, deliveryType);
        }

        /// <summary>
        /// This is only defined for the edit view. The cooked flag in DeliveryEditCheckButtons is
        /// the matching button state.
        /// </summary>
        [DebuggerStepThrough]
        public static void CookedDelivery(this IDeliveryEditView deliveryEditView)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCommonOperations.CookedDelivery(deliveryEditView);
        }

        /// <summary>
        /// The returned IDeliveryEditView comes straight from the callee, which allows chaining
        /// such as listView.CreateDelivery().AddProducts(items). searchString and products both
        /// default to null.
        /// </summary>
        [DebuggerStepThrough]
        public static IDeliveryEditView CreateDelivery(this IDeliveriesListView view, string searchString = null, IEnumerable<NomenclatureItem> products = null)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            return DeliveryCommonOperations.CreateDelivery(view, searchString, products);
        }

        /// <summary>
        /// Unlike CreateDelivery, this has no products parameter. It also returns the callee's
        /// IDeliveryEditView unchanged.
        /// </summary>
        [DebuggerStepThrough]
        public static IDeliveryEditView CreatePickupDelivery(this IDeliveriesListView deliveriesListView, string searchString = null)
        {
            if (deliveriesListView == null)
                throw new ArgumentNullException("deliveriesListView");

            return DeliveryCommonOperations.CreatePickupDelivery(deliveriesListView, searchString);
        }

        /// <summary>
        /// This takes the edit view only and forwards it after the null guard.
        /// </summary>
        [DebuggerStepThrough]
        public static void DeleteNotPrintedDishes(this IDeliveryEditView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.DeleteNotPrintedDishes(view);
        }

        /// <summary>
        /// This is defined only for the closed-order view and forwards the receiver unchanged.
        /// </summary>
        [DebuggerStepThrough]
        public static void DeliveredDelivery(this IDeliveryOrderClosedView deliveryOrderClosed)
        {
            if (deliveryOrderClosed == null)
                throw new ArgumentNullException("deliveryOrderClosed");

            DeliveryCommonOperations.DeliveredDelivery(deliveryOrderClosed);
        }

        /// <summary>
        /// The three Delivery_btnLockClick overloads cover the edit, closed-order and list views.
        /// Each one resolves to the target overload with the same receiver type.
        /// </summary>
        [DebuggerStepThrough]
        public static void Delivery_btnLockClick(this IDeliveryEditView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.Delivery_btnLockClick(view);
        }

        /// <summary>
        /// This is the closed-order view overload of the lock click.
        /// </summary>
        [DebuggerStepThrough]
        public static void Delivery_btnLockClick(this IDeliveryOrderClosedView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.Delivery_btnLockClick(view);
        }

        /// <summary>
        /// This is the list-view overload of the lock click.
        /// </summary>
        [DebuggerStepThrough]
        public static void Delivery_btnLockClick(this IDeliveriesListView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.Delivery_btnLockClick(view);
        }

        /// <summary>
        /// isSave has no default, so every caller must state whether to save on exit.
        /// </summary>
        [DebuggerStepThrough]
        public static void ExitFromDelivery(this IDeliveryEditView view, bool isSave)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.ExitFromDelivery(view, isSave);
        }

        /// <summary>
        /// This is the closed-order overload of ExitFromDelivery, and it also requires an explicit
        /// isSave.
        /// </summary>
        [DebuggerStepThrough]
        public static void ExitFromDelivery(this IDeliveryOrderClosedView view, bool isSave)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.ExitFromDelivery(view, isSave);
        }

        /// <summary>
        /// All eight address strings default to null, so named arguments can set just one. For
        /// example, FillDeliveryAddressInfoByKeyboard(house: "5") forwards null for the other
        /// seven. This variant targets DeliveryCommonOperations, unlike FillDeliveryAddressInfo.
        /// </summary>
        [DebuggerStepThrough]
        public static void FillDeliveryAddressInfoByKeyboard(this IDeliveryEditView deliveryEditView, string street = null, string house = null, string entrance = null, string building = null, string floor = null, string flat = null, string doorphone = null, string addressComment = null)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCommonOperations.FillDeliveryAddressInfoByKeyboard(deliveryEditView, street, house, entrance, building, floor, flat, doorphone, addressComment);
        }

        /// <summary>
        /// The eight client fields are optional strings, forwarded positionally in this order:
        /// name, surname, phone, card, other, email, birthDate, gender.
        /// </summary>
        [DebuggerStepThrough]
        public static void FillDeliveryClientInfoByKeyboard(this IDeliveryEditView deliveryEditView, string name = null, string surname = null, string phone = null, string card = null, string other = null, string email = null, string birthDate = null, string gender = null)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCommonOperations.FillDeliveryClientInfoByKeyboard(deliveryEditView, name, surname, phone, card, other, email, birthDate, gender);
        }

        /// <summary>
        /// This extends IView rather than a delivery view, so any type implementing IView gets it.
        /// text is not checked.
        /// </summary>
        [DebuggerStepThrough]
        public static void FillVirtualKeyboard(this IView view, string text)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.FillVirtualKeyboard(view, text);
        }

        /// <summary>
        /// This returns void, so unlike CreateDelivery the caller gets no view back from the call.
        /// </summary>
        [DebuggerStepThrough]
        public static void OpenDelivery(this IDeliveriesListView deliveryListView, int deliveryNumber)
        {
            if (deliveryListView == null)
                throw new ArgumentNullException("deliveryListView");

            DeliveryCommonOperations.OpenDelivery(deliveryListView, deliveryNumber);
        }

        /// <summary>
        /// The edit-view and closed-view overloads of OpenDeliveryDataTab forward the same way.
        /// </summary>
        [DebuggerStepThrough]
        public static void OpenDeliveryDataTab(this IDeliveryEditView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.OpenDeliveryDataTab(view);
        }

        /// <summary>
        /// This is the closed-order overload of OpenDeliveryDataTab.
        /// </summary>
        [DebuggerStepThrough]
        public static void OpenDeliveryDataTab(this IDeliveryOrderClosedView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.OpenDeliveryDataTab(view);
        }

        /// <summary>
        /// This is the edit-view overload of OpenDeliveryOrderTab; its closed-order twin follows.
        /// </summary>
        [DebuggerStepThrough]
        public static void OpenDeliveryOrderTab(this IDeliveryEditView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.OpenDeliveryOrderTab(view);
        }

        /// <summary>
        /// This is the closed-order overload of OpenDeliveryOrderTab.
        /// </summary>
        [DebuggerStepThrough]
        public static void OpenDeliveryOrderTab(this IDeliveryOrderClosedView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.OpenDeliveryOrderTab(view);
        }

        /// <summary>
        /// deliveryNumber defaults to 1, so a bare PrintDelivery() forwards 1.
        /// </summary>
        [DebuggerStepThrough]
        public static void PrintDelivery(this IDeliveryEditView view, int deliveryNumber = 1)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.PrintDelivery(view, deliveryNumber);
        }

        /// <summary>
        /// The list-view overload has the same default of 1.
        /// </summary>
        [DebuggerStepThrough]
        public static void PrintDelivery(this IDeliveriesListView view, int deliveryNumber = 1)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.PrintDelivery(view, deliveryNumber);
        }

        /// <summary>
        /// This has no parameters beyond the edit view. The closed-view overload follows.
        /// </summary>
        [DebuggerStepThrough]
        public static void PrintDeliveryBill(this IDeliveryEditView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.PrintDeliveryBill(view);
        }

        /// <summary>
        /// This is the closed-order overload of PrintDeliveryBill.
        /// </summary>
        [DebuggerStepThrough]
        public static void PrintDeliveryBill(this IDeliveryOrderClosedView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.PrintDeliveryBill(view);
        }

        /// <summary>
        /// This acts on the list view by number, and the number is forwarded unchecked.
        /// </summary>
        [DebuggerStepThrough]
        public static void ReturnDelivery(this IDeliveriesListView deliveriesListView, int deliveryNumber)
        {
            if (deliveriesListView == null)
                throw new ArgumentNullException("deliveriesListView");

            DeliveryCommonOperations.ReturnDelivery(deliveriesListView, deliveryNumber);
        }

        /// <summary>
        /// This has no flag. Its printed-order counterpart below takes deleteOrder.
        /// </summary>
        [DebuggerStepThrough]
        public static void ReturnNotPrintedOrder(this IDeliveryEditView deliveryEditView)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCommonOperations.ReturnNotPrintedOrder(deliveryEditView);
        }

        /// <summary>
        /// deleteOrder has no default, so callers must choose it explicitly.
        /// </summary>
        [DebuggerStepThrough]
        public static void ReturnPrintedOrder(this IDeliveryEditView deliveryEditView, bool deleteOrder)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCommonOperations.ReturnPrintedOrder(deliveryEditView, deleteOrder);
        }

        /// <summary>
        /// applyDiscount defaults to false, so a bare SaveDelivery() forwards false.
        /// </summary>
        [DebuggerStepThrough]
        public static void SaveDelivery(this IDeliveryEditView deliveryEditView, bool applyDiscount = false)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCommonOperations.SaveDelivery(deliveryEditView, applyDiscount);
        }

        /// <summary>
        /// courier is a User passed without a null check.
        /// </summary>
        [DebuggerStepThrough]
        public static void SelectCourier(this IDeliveryEditView deliveryEditView, User courier)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCommonOperations.SelectCourier(deliveryEditView, courier);
        }

        /// <summary>
        /// The defaults forward payOrder false and choiceCourier true, so SendDelivery() alone
        /// passes (false, true).
        /// </summary>
        [DebuggerStepThrough]
        public static void SendDelivery(this IDeliveryEditView view, bool payOrder = false, bool choiceCourier = true)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.SendDelivery(view, payOrder, choiceCourier);
        }

        /// <summary>
        /// This is the closed-order overload of SendDelivery, with the same two defaults.
        /// </summary>
        [DebuggerStepThrough]
        public static void SendDelivery(this IDeliveryOrderClosedView view, bool payOrder = false, bool choiceCourier = true)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.SendDelivery(view, payOrder, choiceCourier);
        }

        /// <summary>
        /// The parameter name Comment is capitalised as it stands. The defaults forward
        /// chkInBlackList true and Comment null.
        /// </summary>
        [DebuggerStepThrough]
        public static void SetDelivery_BlackList(this IDeliveryEditView view, bool chkInBlackList = true, string Comment = null)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.SetDelivery_BlackList(view, chkInBlackList, Comment);
        }

        /// <summary>
        /// This is the closed-order overload of SetDelivery_BlackList, with the same defaults.
        /// </summary>
        [DebuggerStepThrough]
        public static void SetDelivery_BlackList(this IDeliveryOrderClosedView view, bool chkInBlackList = true, string Comment = null)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.SetDelivery_BlackList(view, chkInBlackList, Comment);
        }

        /// <summary>
        /// chkProblem defaults to true and problemComment to null. Both are forwarded unchanged.
        /// </summary>
        [DebuggerStepThrough]
        public static void SetDeliveryProblem(this IDeliveryEditView view, bool chkProblem = true, string problemComment = null)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.SetDeliveryProblem(view, chkProblem, problemComment);
        }

        /// <summary>
        /// This is the closed-order overload of SetDeliveryProblem, with the same defaults.
        /// </summary>
        [DebuggerStepThrough]
        public static void SetDeliveryProblem(this IDeliveryOrderClosedView view, bool chkProblem = true, string problemComment = null)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            DeliveryCommonOperations.SetDeliveryProblem(view, chkProblem, problemComment);
        }

        #endregion

        #region Operations/DeliveryCustomerOperations

        /// <summary>
        /// This has the same eight optional address strings as the fill methods, but targets
        /// DeliveryCustomerOperations.AddDeliveryAddress.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddDeliveryAddress(this IDeliveryEditView deliveryEditView, string street = null, string house = null, string entrance = null, string building = null, string floor = null, string flat = null, string doorphone = null, string addressComments = null)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCustomerOperations.AddDeliveryAddress(deliveryEditView, street, house, entrance, building, floor, flat, doorphone, addressComments);
        }

        /// <summary>
        /// phone is required but not checked, so null is forwarded.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddPhone(this IDeliveryEditView deliveryEditView, string phone)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCustomerOperations.AddPhone(deliveryEditView, phone);
        }

        /// <summary>
        /// city defaults to null, while streetName must be given.
        /// </summary>
        [DebuggerStepThrough]
        public static void CreateNewStreet(this IDeliveryEditView deliveryEditView, string streetName, string city = null)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCustomerOperations.CreateNewStreet(deliveryEditView, streetName, city);
        }

        /// <summary>
        /// Both phones are required, positional strings, so swapping them compiles and forwards
        /// them reversed.
        /// </summary>
        [DebuggerStepThrough]
        public static void EditPhone(this IDeliveryEditView deliveryEditView, string phoneOne, string phoneTwo)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCustomerOperations.EditPhone(deliveryEditView, phoneOne, phoneTwo);
        }

        /// <summary>
        /// This matches FillDeliveryAddressInfoByKeyboard parameter for parameter, but goes to
        /// DeliveryCustomerOperations instead of DeliveryCommonOperations.
        /// </summary>
        [DebuggerStepThrough]
        public static void FillDeliveryAddressInfo(this IDeliveryEditView deliveryEditView, string street = null, string house = null, string entrance = null, string building = null, string floor = null, string flat = null, string doorphone = null, string addressComments = null)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCustomerOperations.FillDeliveryAddressInfo(deliveryEditView, street, house, entrance, building, floor, flat, doorphone, addressComments);
        }

        /// <summary>
        /// This is the DeliveryCustomerOperations twin of FillDeliveryClientInfoByKeyboard, with
        /// the same eight optional strings in the same order.
        /// </summary>
        [DebuggerStepThrough]
        public static void FillDeliveryClientInfo(this IDeliveryEditView deliveryEditView, string name = null, string surname = null, string phone = null, string card = null, string other = null, string email = null, string birthDate = null, string gender = null)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCustomerOperations.FillDeliveryClientInfo(deliveryEditView, name, surname, phone, card, other, email, birthDate, gender);
        }

        /// <summary>
        /// This returns the callee's string unchanged. The view is checked even though it is only
        /// forwarded, while client is not checked.
        /// </summary>
        [DebuggerStepThrough]
        public static string GetClientFullName(this IView view, DeliveryClient client)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            return DeliveryCustomerOperations.GetClientFullName(view, client);
        }

        /// <summary>
        /// This returns the callee's string. Like GetClientFullName it extends IView, so any type
        /// implementing IView gets it.
        /// </summary>
        [DebuggerStepThrough]
        public static string GetRandomPhone(this IView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            return DeliveryCustomerOperations.GetRandomPhone(view);
        }

        /// <summary>
        /// fullAddress defaults to false, so SetRandomAddress() forwards false.
        /// </summary>
        [DebuggerStepThrough]
        public static void SetRandomAddress(this IDeliveryEditView deliveryEditView, bool fullAddress = false)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCustomerOperations.SetRandomAddress(deliveryEditView, fullAddress);
        }

        /// <summary>
        /// This takes only the edit view and forwards it after the null guard.
        /// </summary>
        [DebuggerStepThrough]
        public static void SetRandomRequiredCustomerProperties(this IDeliveryEditView deliveryEditView)
        {
            if (deliveryEditView == null)
                throw new ArgumentNullException("deliveryEditView");

            DeliveryCustomerOperations.SetRandomRequiredCustomerProperties(deliveryEditView);
        }

        #endregion

        #region Operations/DeliveryPrepaymentOperations

        /// <summary>
        /// The parameter is named deliveryOrderView but typed IDeliveryEditView, and the exception
        /// uses that name. user is forwarded without a check.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddDeliveryPrepayment(this IDeliveryEditView deliveryOrderView, User user)
        {
            if (deliveryOrderView == null)
                throw new ArgumentNullException("deliveryOrderView");

            DeliveryPrepaymentOperations.AddDeliveryPrepayment(deliveryOrderView, user);
        }

        #endregion
    }
}
