/*
 * Static NUnit assertion helpers for delivery order screens check which customer fields, address
 * fields and action buttons are enabled, across two view types: the delivery edit view and the
 * closed delivery order view. Each helper switches the view to the needed tab itself, because the
 * same action buttons exist twice, once on the delivery data tab and once as suffixed copies
 * ("Opened" or "Closed") on the order tab. The state-level entry points pick one expected set of
 * flags per delivery state, split by courier versus other order types, and pass them to the button
 * checkers. The problem and high-risk popups are opened, inspected and dismissed, so the screen is
 * back on the delivery view afterwards.
 */
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Controls;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Models;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;

namespace Brarovo.Front.Automation.Tests.Framework.Common.DeliveryCommon
{
	/// <summary>
	/// Stateless holder of the checks; every member is static and reads the UI only through the
	/// view passed in and TestContext.ViewManager.
	/// </summary>
	public class DeliveryCheckActiveFieldsAndButtons
	{
		/// <summary>
		/// Asserts the set of controls expected to be enabled while the customer data can still be
		/// edited; the address block is expected enabled only for the courier order type and
		/// disabled otherwise.
		/// </summary>
		public static void CheckDeliveryEditableCustomerFields(IView view)
		{
			// Pattern matching on the runtime type picks the branch; a view of any other type
			// matches no case and the method returns without asserting anything.
			switch (view)
			{
				case IDeliveryEditView deliveryEditView:
					// Switching to the delivery data tab first means the result does not depend on
					// which tab was showing when the helper was called.
					deliveryEditView.OpenDeliveryDataTab();             
					Assert.True(deliveryEditView.txtCustomerName.IsActive, "Поле ИмяОтчество активно.");
					Assert.True(deliveryEditView.txtCustomerSurname.IsActive, "Поле Фамилия активно.");
					// The phone can appear either as a text box or as a select button, so only the
					// one that is visible is checked; for example, with the text box hidden, the
					// select button must be active instead.
					if (deliveryEditView.txtCustomerPhone.IsVisible)
					{
						Assert.True(deliveryEditView.txtCustomerPhone.IsActive, "Поле Телефон активно.");
					}
					else
					{
						Assert.True(deliveryEditView.btnCustomerPhoneSelect.IsActive, "Поле Телефон активно.");
					}            	
					Assert.True(deliveryEditView.txtCustomerCardNumber.IsActive, "Поле Карта активно.");
					Assert.True(deliveryEditView.txtCustomerComments.IsActive, "Поле Прочее активно.");
					Assert.True(deliveryEditView.btnCustomerAdditionalInfo.IsActive, "Кнопка Доп.информация активна.");    
					Assert.True(deliveryEditView.btnSelectTime.IsActive, "Кнопка Время активна.");
					Assert.True(deliveryEditView.btnSelectOrderType.IsActive, "Кнопка Тип заказа активна.");
					Assert.True(deliveryEditView.btnSelectAdvertisement.IsActive, "Кнопка Реклама активна.");       
					Assert.True(deliveryEditView.txtComments.IsActive, "Поле Комм.к заказу активно.");                        
					// Order types are compared by Name rather than by reference, so a model
					// holding a separate instance with the courier name still takes the courier
					// branch.
					if (deliveryEditView.Model.OrderType.Name == OrderTypes.DeliveryCourier.Name)
					{
						Assert.True(deliveryEditView.btnSelectRegion.IsActive, "Кнопка Район неактивна.");
						Assert.True(deliveryEditView.btnCustomerAddressSelect.IsActive, "Кнопка Улица неактивна.");
						Assert.True(deliveryEditView.txtHouse.IsActive, "Поле Дом неактивно.");
						Assert.True(deliveryEditView.txtEntrance.IsActive, "Поле Подъезд неактивно.");
						Assert.True(deliveryEditView.txtBuilding.IsActive, "Поле Корпус неактивно.");
						Assert.True(deliveryEditView.txtFloor.IsActive, "Поле Этаж неактивно.");
						Assert.True(deliveryEditView.txtFlat.IsActive, "Поле Квартира неактивно.");
						Assert.True(deliveryEditView.txtDoorphone.IsActive, "Поле Домофон неактивно.");
						Assert.True(deliveryEditView.btnAddressComments.IsActive, "Поле Примеч. неактивно.");
					}
					else
					{
						// For any non-courier order type, all nine address controls, from region
						// through address comments, must be disabled.
						Assert.False(deliveryEditView.btnSelectRegion.IsActive, "Кнопка Район неактивна.");
						Assert.False(deliveryEditView.btnCustomerAddressSelect.IsActive, "Кнопка Улица неактивна.");
						Assert.False(deliveryEditView.txtHouse.IsActive, "Поле Дом неактивно.");
						Assert.False(deliveryEditView.txtEntrance.IsActive, "Поле Подъезд неактивно.");
						Assert.False(deliveryEditView.txtBuilding.IsActive, "Поле Корпус неактивно.");
						Assert.False(deliveryEditView.txtFloor.IsActive, "Поле Этаж неактивно.");
						Assert.False(deliveryEditView.txtFlat.IsActive, "Поле Квартира неактивно.");
						Assert.False(deliveryEditView.txtDoorphone.IsActive, "Поле Домофон неактивно.");
						Assert.False(deliveryEditView.btnAddressComments.IsActive, "Поле Примеч. неактивно.");
					}
					break;
				// Same checks as the edit branch, read from the closed-order view, with one
				// difference in the order-type button below.
				case IDeliveryOrderClosedView deliveryOrderClosedView:
					deliveryOrderClosedView.OpenDeliveryDataTab();             
					Assert.True(deliveryOrderClosedView.txtCustomerName.IsActive, "Поле ИмяОтчетсво активно.");
					Assert.True(deliveryOrderClosedView.txtCustomerSurname.IsActive, "Поле Фамилия активно.");
					if (deliveryOrderClosedView.txtCustomerPhone.IsVisible)
					{
						Assert.True(deliveryOrderClosedView.txtCustomerPhone.IsActive, "Поле Телефон активно.");
					}
					else
					{
						Assert.True(deliveryOrderClosedView.btnCustomerPhoneSelect.IsActive, "Поле Телефон активно.");
					}            	
					Assert.True(deliveryOrderClosedView.txtCustomerCardNumber.IsActive, "Поле Карта активно.");
					Assert.True(deliveryOrderClosedView.txtCustomerComments.IsActive, "Поле Прочее активно.");
					Assert.True(deliveryOrderClosedView.btnCustomerAdditionalInfo.IsActive, "Кнопка Доп.инфо активна.");    
					Assert.True(deliveryOrderClosedView.btnSelectTime.IsActive, "Кнопка Время активна.");
					// In the closed view the order-type button is expected disabled even though
					// the fields around it stay enabled; this is the only expectation that differs
					// from the edit branch above.
					Assert.False(deliveryOrderClosedView.btnSelectOrderType.IsActive, "Кнопка Тип заказа активна.");
					Assert.True(deliveryOrderClosedView.btnSelectAdvertisement.IsActive, "Кнопка Реклама активна.");
					Assert.True(deliveryOrderClosedView.txtComments.IsActive, "Поле Комм.к заказу активно.");
					if (deliveryOrderClosedView.Model.OrderType.Name == OrderTypes.DeliveryCourier.Name)
					{
						Assert.True(deliveryOrderClosedView.btnSelectRegion.IsActive, "Кнопка Район неактивна.");
						Assert.True(deliveryOrderClosedView.btnCustomerAddressSelect.IsActive, "Кнопка Улица неактивна.");
						Assert.True(deliveryOrderClosedView.txtHouse.IsActive, "Поле Дом неактивно.");
						Assert.True(deliveryOrderClosedView.txtEntrance.IsActive, "Поле Подъезд неактивно.");
						Assert.True(deliveryOrderClosedView.txtBuilding.IsActive, "Поле Корпус неактивно.");
						Assert.True(deliveryOrderClosedView.txtFloor.IsActive, "Поле Этаж неактивно.");
						Assert.True(deliveryOrderClosedView.txtFlat.IsActive, "Поле Квартира неактивно.");
						Assert.True(deliveryOrderClosedView.txtDoorphone.IsActive, "Поле Домофон неактивно.");
						Assert.True(deliveryOrderClosedView.btnAddressComments.IsActive, "Поле Примеч. неактивно.");
					}
					else
					{
						Assert.False(deliveryOrderClosedView.btnSelectRegion.IsActive, "Кнопка Район неактивна.");
						Assert.False(deliveryOrderClosedView.btnCustomerAddressSelect.IsActive, "Кнопка Улица неактивна.");
						Assert.False(deliveryOrderClosedView.txtHouse.IsActive, "Поле Дом неактивно.");
						Assert.False(deliveryOrderClosedView.txtEntrance.IsActive, "Поле Подъезд неактивно.");
						Assert.False(deliveryOrderClosedView.txtBuilding.IsActive, "Поле Корпус неактивно.");
						Assert.False(deliveryOrderClosedView.txtFloor.IsActive, "Поле Этаж неактивно.");
						Assert.False(deliveryOrderClosedView.txtFlat.IsActive, "Поле Квартира неактивно.");
						Assert.False(deliveryOrderClosedView.txtDoorphone.IsActive, "Поле Домофон неактивно.");
						Assert.False(deliveryOrderClosedView.btnAddressComments.IsActive, "Поле Примеч. неактивно.");
					}
					break;
			}
		}
        
		/// <summary>
		/// Asserts the locked-customer layout: every customer, time, order-type, advertisement and
		/// address control disabled, with the order comments box as the single control still
		/// expected enabled.
		/// </summary>
		public static void CheckDeliveryNotEditableCustomerFields(IView view)
		{
			switch (view)
			{
				case IDeliveryEditView deliveryEditView:
					deliveryEditView.OpenDeliveryDataTab();             
					Assert.False(deliveryEditView.txtCustomerName.IsActive, "Поле ИмяОтчетсво неактивно.");
					Assert.False(deliveryEditView.txtCustomerSurname.IsActive, "Поле Фамилия неактивно.");
					// Unlike the editable check, there is no visibility branch here: only the
					// phone select button is asserted, whichever phone control is showing.
					Assert.False(deliveryEditView.btnCustomerPhoneSelect.IsActive, "Поле Телефон неактивно.");          	
					Assert.False(deliveryEditView.txtCustomerCardNumber.IsActive, "Поле Карта неактивно.");
					Assert.False(deliveryEditView.txtCustomerComments.IsActive, "Поле Прочее неактивно.");
					Assert.False(deliveryEditView.btnCustomerAdditionalInfo.IsActive, "Кнопка Доп.информация неактивна.");    
					Assert.False(deliveryEditView.btnSelectTime.IsActive, "Кнопка Время неактивна.");
					Assert.False(deliveryEditView.btnSelectOrderType.IsActive, "Кнопка Тип заказа неактивна.");
					Assert.False(deliveryEditView.btnSelectAdvertisement.IsActive, "Кнопка Реклама неактивна.");
					// The order comment stays editable even when everything else on the tab is
					// locked.
					Assert.True(deliveryEditView.txtComments.IsActive, "Поле Комм.к заказу неактивно.");                        
					Assert.False(deliveryEditView.btnSelectRegion.IsActive, "Кнопка Район неактивна.");
					Assert.False(deliveryEditView.btnCustomerAddressSelect.IsActive, "Кнопка Улица неактивна.");
					Assert.False(deliveryEditView.txtHouse.IsActive, "Поле Дом неактивно.");
					Assert.False(deliveryEditView.txtEntrance.IsActive, "Поле Подъезд неактивно.");
					Assert.False(deliveryEditView.txtBuilding.IsActive, "Поле Корпус неактивно.");
					Assert.False(deliveryEditView.txtFloor.IsActive, "Поле Этаж неактивно.");
					Assert.False(deliveryEditView.txtFlat.IsActive, "Поле Квартира неактивно.");
					Assert.False(deliveryEditView.txtDoorphone.IsActive, "Поле Домофон неактивно.");
					Assert.False(deliveryEditView.btnAddressComments.IsActive, "Поле Примеч. неактивно.");
					break;
				// Mirrors the edit-view branch control for control on the closed-order view.
				case IDeliveryOrderClosedView deliveryOrderClosedView:                   
					deliveryOrderClosedView.OpenDeliveryDataTab();             
					Assert.False(deliveryOrderClosedView.txtCustomerName.IsActive, "Поле ИмяОтчетсво неактивно.");
					Assert.False(deliveryOrderClosedView.txtCustomerSurname.IsActive, "Поле Фамилия неактивно.");
					Assert.False(deliveryOrderClosedView.btnCustomerPhoneSelect.IsActive, "Поле Телефон неактивно.");          	
					Assert.False(deliveryOrderClosedView.txtCustomerCardNumber.IsActive, "Поле Карта неактивно.");
					Assert.False(deliveryOrderClosedView.txtCustomerComments.IsActive, "Поле Прочее неактивно.");
					Assert.False(deliveryOrderClosedView.btnCustomerAdditionalInfo.IsActive, "Кнопка Доп.информация неактивна.");    
					Assert.False(deliveryOrderClosedView.btnSelectTime.IsActive, "Кнопка Время неактивна.");
					Assert.False(deliveryOrderClosedView.btnSelectOrderType.IsActive, "Кнопка Тип заказа неактивна.");
					Assert.False(deliveryOrderClosedView.btnSelectAdvertisement.IsActive, "Кнопка Реклама неактивна.");
					Assert.True(deliveryOrderClosedView.txtComments.IsActive, "Поле Комм.к заказу неактивно.");                        
					Assert.False(deliveryOrderClosedView.btnSelectRegion.IsActive, "Кнопка Район неактивна.");
					Assert.False(deliveryOrderClosedView.btnCustomerAddressSelect.IsActive, "Кнопка Улица неактивна.");
					Assert.False(deliveryOrderClosedView.txtHouse.IsActive, "Поле Дом неактивно.");
					Assert.False(deliveryOrderClosedView.txtEntrance.IsActive, "Поле Подъезд неактивно.");
					Assert.False(deliveryOrderClosedView.txtBuilding.IsActive, "Поле Корпус неактивно.");
					Assert.False(deliveryOrderClosedView.txtFloor.IsActive, "Поле Этаж неактивно.");
					Assert.False(deliveryOrderClosedView.txtFlat.IsActive, "Поле Квартира неактивно.");
					Assert.False(deliveryOrderClosedView.txtDoorphone.IsActive, "Поле Домофон неактивно.");
					Assert.False(deliveryOrderClosedView.btnAddressComments.IsActive, "Поле Примеч. неактивно.");
					break;
			}
		}

		/// <summary>
		/// Entry point for a new delivery in the edit view: waits for the view, runs the
		/// editable-customer check through the view, then checks the button flags chosen for the
		/// given state.
		/// </summary>
		public static void CheckDeliveryActiveFields(IDeliveryEditView deliveryEdit, NewDeliveryState status)
		{
			// Blocks until the edit view is the current navigation target, so the assertions below
			// do not read a screen that is still loading.
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
				
			// States with no case here pass after only the navigation wait, with no field or
			// button checks.
			switch (status)
			{								
				case NewDeliveryState.DeliveryNotSavedAndEmpty:
					deliveryEdit.CheckDeliveryEditableCustomerFields();
					// Read against DeliveryEditCheckButtons' parameter order: cancelOrder,
					// unconfirm and print false, cooked skipped, send, delivered and close false,
					// back, toOrder, dataEdit and problem true, payments and deliveryBill false,
					// apply and cancel true.
					deliveryEdit.DeliveryEditCheckButtons(false, false, false, null, false, false, false, true, true, true, true, false, false, true, true);					
					break;
				case NewDeliveryState.DeliveryNotSavedAndWithRequiredFields:
					deliveryEdit.CheckDeliveryEditableCustomerFields();
					// Across every courier split in this switch, the two lists differ only in send
					// and close: courier expects send true and close false, other types expect
					// send false and close true.
					if (deliveryEdit.Model.OrderType.Name == OrderTypes.DeliveryCourier.Name)
                    {
						// Compared with the empty state, print, send, payments and deliveryBill
						// turn true once required fields are filled, for a courier order.
						deliveryEdit.DeliveryEditCheckButtons(false, false, true, null, true, false, false, true, true, true, true, true, true, true, true);
					}
					else
                    {
						deliveryEdit.DeliveryEditCheckButtons(false, false, true, null, false, false, true, true, true, true, true, true, true, true, true);
					}
					
					break;
				case NewDeliveryState.DeliveryTimeToCook:
					deliveryEdit.CheckDeliveryEditableCustomerFields();
					if (deliveryEdit.Model.OrderType.Name == OrderTypes.DeliveryCourier.Name)
					{
						// At the cooking stage cancelOrder and unconfirm become true and apply
						// becomes false; print stays true and cooked is still not checked.
						deliveryEdit.DeliveryEditCheckButtons(true, true, true, null, true, false, false, true, true, true, true, true, true, false, true);
					}
					else
					{
						deliveryEdit.DeliveryEditCheckButtons(true, true, true, null, false, false, true, true, true, true, true, true, true, false, true);
					}
					break;
				case NewDeliveryState.DeliveryPrint:
					deliveryEdit.CheckDeliveryEditableCustomerFields();
					if (deliveryEdit.Model.OrderType.Name == OrderTypes.DeliveryCourier.Name)
					{
						// From here print is passed as null and skipped, and cooked is checked
						// instead: true in the print state, false in the prepared state.
						deliveryEdit.DeliveryEditCheckButtons(true, true, null, true, true, false, false, true, true, true, true, true, true, false, true);
					}
					else
					{
						deliveryEdit.DeliveryEditCheckButtons(true, true, null, true, false, false, true, true, true, true, true, true, true, false, true);
					}
					break;
				case NewDeliveryState.DeliveryPrepared:
					deliveryEdit.CheckDeliveryEditableCustomerFields();
					if (deliveryEdit.Model.OrderType.Name == OrderTypes.DeliveryCourier.Name)
                    {
						deliveryEdit.DeliveryEditCheckButtons(true, true, null, false, true, false, false, true, true, true, true, true, true, false, true);
					}
					else
                    {
						deliveryEdit.DeliveryEditCheckButtons(true, true, null, false, false, false, true, true, true, true, true, true, true, false, true);
					}					
					break;
			}
		}

		/// <summary>
		/// Entry point for the closed-order view: waits for it, then per DeliveryStatus picks the
		/// editable or locked customer check plus the 18-flag button check; Delivered asserts every
		/// control inline instead.
		/// </summary>
		public static void DelCheckActiveFieldsClosed(IDeliveryOrderClosedView DeliveryOrderClosed, DeliveryStatus status)
		{
			// Returns only once the closed-order view is current, so both tab switches inside the
			// helpers act on that view.
			TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			switch (status)
			{								
				case DeliveryStatus.ToConfirm:
					DeliveryOrderClosed.CheckDeliveryEditableCustomerFields();
					// Against DeliveryClosedCheckButtons' order: cancelOrder true, unconfirm,
					// print and payments false, send true, delivered false, notDelivered and
					// notClosed skipped, close false, apply false, and all other flags true.
					DeliveryOrderClosed.DeliveryClosedCheckButtons(true, false, false, true, false, null, false, null, true, true, true, true, false, true, false, true, true, true);
					break;
				case DeliveryStatus.NotApproved:
					// From NotApproved onward the customer block is expected locked, so the
					// not-editable check is used instead of the editable one.
					DeliveryOrderClosed.CheckDeliveryNotEditableCustomerFields();
					DeliveryOrderClosed.DeliveryClosedCheckButtons(true, false, false, false, true, null, true, null, true, true, true, true, false, true, false, true, true, true);
					break;
				case DeliveryStatus.Cooked:
					DeliveryOrderClosed.CheckDeliveryNotEditableCustomerFields();
					// Cooked moves the checked pair from delivered/close to notDelivered/close:
					// delivered is skipped, notDelivered and close must be active.
					DeliveryOrderClosed.DeliveryClosedCheckButtons(true, false, false, false, null, true, true, null, true, true, true, true, false, true, false, true, true, true);
					break;
				case DeliveryStatus.OnWay:
					DeliveryOrderClosed.CheckDeliveryNotEditableCustomerFields();
					// While on the way, only notClosed differs by order type: true for courier,
					// false otherwise; delivered is false and notDelivered and close are skipped.
					if (DeliveryOrderClosed.Model.OrderType.Name == OrderTypes.DeliveryCourier.Name)
					{
						DeliveryOrderClosed.DeliveryClosedCheckButtons(true, false, false, false, false, null, null, true, true, true, true, true, false, true, false, true, true, true);
					}
					else
					{
						DeliveryOrderClosed.DeliveryClosedCheckButtons(true, false, false, false, false, null, null, false, true, true, true, true, false, true, false, true, true, true);
					}					
					break;
				case DeliveryStatus.Delivered:
					// Delivered checks the data tab only; the order-tab copies of the buttons, the
					// not-delivered and not-closed buttons and the cash-memo and return buttons
					// are not asserted here.
					DeliveryOrderClosed.OpenDeliveryDataTab();
					Assert.False(DeliveryOrderClosed.btnSelectRegion.IsActive, "Кнопка Район неактивна.");
					Assert.False(DeliveryOrderClosed.btnCustomerAddressSelect.IsActive, "Кнопка Улица неактивна.");
					Assert.False(DeliveryOrderClosed.txtHouse.IsActive, "Поле Дом неактивно.");
					Assert.False(DeliveryOrderClosed.txtEntrance.IsActive, "Поле Подъезд неактивно.");
					Assert.False(DeliveryOrderClosed.txtBuilding.IsActive, "Поле Корпус неактивно.");
					Assert.False(DeliveryOrderClosed.txtFloor.IsActive, "Поле Этаж неактивно.");
					Assert.False(DeliveryOrderClosed.txtFlat.IsActive, "Поле Квартира неактивно.");
					Assert.False(DeliveryOrderClosed.txtDoorphone.IsActive, "Поле Домофон неактивно.");
					Assert.False(DeliveryOrderClosed.btnAddressComments.IsActive, "Поле Примеч. неактивно.");                    
					Assert.False(DeliveryOrderClosed.txtCustomerName.IsActive, "Поле ИмяОтчетсво неактивно.");
					Assert.False(DeliveryOrderClosed.txtCustomerSurname.IsActive, "Поле Фамилия неактивно.");
					Assert.False(DeliveryOrderClosed.btnCustomerPhoneSelect.IsActive, "Поле Телефон неактивно.");           	
					Assert.False(DeliveryOrderClosed.txtCustomerCardNumber.IsActive, "Поле Карта неактивно.");
					Assert.False(DeliveryOrderClosed.txtCustomerComments.IsActive, "Поле Прочее неактивно.");
					Assert.False(DeliveryOrderClosed.btnCustomerAdditionalInfo.IsActive, "Кнопка Доп.информация неактивно.");    
					Assert.False(DeliveryOrderClosed.btnSelectTime.IsActive, "Кнопка Время неактивно.");
					Assert.False(DeliveryOrderClosed.btnSelectOrderType.IsActive, "Кнопка Тип заказа неактивно.");
					Assert.False(DeliveryOrderClosed.btnSelectAdvertisement.IsActive, "Кнопка Реклама неактивно.");
					// As in the not-editable check, the order comment box is the one field
					// expected to stay enabled.
					Assert.True(DeliveryOrderClosed.txtComments.IsActive, "Поле Комм.к заказу активно.");
					Assert.False(DeliveryOrderClosed.btnCancelOrder.IsActive, "Кнопка Отменить активна.");
					Assert.False(DeliveryOrderClosed.btnUnconfirm.IsActive, "Кнопка Неподтв. неактивна.");
					Assert.False(DeliveryOrderClosed.btnPrintOrder.IsActive, "Кнопка Готовить неактивна.");
					Assert.False(DeliveryOrderClosed.btnSendDelivery.IsActive, "Кнопка Отправить неактивна.");
					Assert.False(DeliveryOrderClosed.btnDelivered.IsActive, "Кнопка Доставл. неактивна.");
					Assert.False(DeliveryOrderClosed.btnClose.IsActive, "Кнопка Закрыть неактивна.");
					Assert.True(DeliveryOrderClosed.btnGoBack.IsActive, "Кнопка Назад активна.");
					Assert.False(DeliveryOrderClosed.btnGoToOrder.IsActive, "Кнопка Заказ неактивна.");
					Assert.True(DeliveryOrderClosed.btnSwitchToDeliveryDataEdit.IsActive, "Кнопка Клиент активна.");
					// The virtual keyboard toggle is checked through IsChecked, so this asserts it
					// is switched off, not that it is disabled.
					Assert.False(DeliveryOrderClosed.chkKeyboard.IsChecked, "Кнопка Вирт.клавиатура неактивно.");
					Assert.True(DeliveryOrderClosed.btnProblem.IsActive, "Кнопка Проблема активно.");
					Assert.False(DeliveryOrderClosed.btnPreliminaryPayment.IsActive, "Кнопка Платежи неактивно.");
					Assert.False(DeliveryOrderClosed.btnPrintDeliveryBill.IsActive, "Кнопка Накладная неактивно.");
					Assert.False(DeliveryOrderClosed.btnApply.IsActive, "Кнопка Сохранить неактивно.");
					Assert.True(DeliveryOrderClosed.btnCancel.IsActive, "Кнопка Выход активно.");
					break;
			}
		}

		/// <summary>
		/// Checks the 15 action buttons of the edit view against the expected flags, first on the
		/// delivery data tab and then on their order-tab copies, and leaves the view on the order
		/// tab.
		/// </summary>
		public static void DeliveryEditCheckButtons (IDeliveryEditView deliveryEdit, bool cancelOrder, bool unconfirm, bool? print, bool? cooked, bool send, bool delivered, bool close, bool back, bool toOrder, bool dataEdit, bool problem, bool payments, bool deliveryBill, bool apply, bool cancel)
        {
			// Waits for the edit view even when called from CheckDeliveryActiveFields, which has
			// already waited; the extra wait lets this helper also be called on its own.
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView>();
			deliveryEdit.OpenDeliveryDataTab();			
			Assert.AreEqual(deliveryEdit.btnCancelOrder.IsActive, cancelOrder, "Проверка активности кнопки Отменить");
			Assert.AreEqual(deliveryEdit.btnUnconfirm.IsActive, unconfirm, "Проверка активности кнопки Неподтв. ");
			// Passing null for print or cooked skips that button on both tabs, for states where it
			// is not relevant.
			if (print != null)			
				Assert.AreEqual(deliveryEdit.btnPrintOrder.IsActive, print, "Проверка активности кнопки Готовить");			
			if (cooked != null)			
				Assert.AreEqual(deliveryEdit.btnCookedOrder.IsActive, cooked, "Проверка активности кнопки Приготовлено");			
			Assert.AreEqual(deliveryEdit.btnSendDelivery.IsActive, send, "Проверка активности кнопки Отправить ");
			Assert.AreEqual(deliveryEdit.btnDelivered.IsActive, delivered, "Проверка активности кнопки Доставл. ");
			Assert.AreEqual(deliveryEdit.btnClose.IsActive, close, "Проверка активности кнопки Закрыть ");
			Assert.AreEqual(deliveryEdit.btnGoBack.IsActive, back, "Проверка активности кнопки Назад "); 
			Assert.AreEqual(deliveryEdit.btnGoToOrder.IsActive, toOrder, "Проверка активности кнопки Заказ ");
			Assert.AreEqual(deliveryEdit.btnSwitchToDeliveryDataEdit.IsActive, dataEdit, "Проверка активности кнопки Клиент ");     
			Assert.AreEqual(deliveryEdit.btnProblem.IsActive, problem, "Проверка активности кнопки Проблема ");           
			Assert.AreEqual(deliveryEdit.btnPreliminaryPayment.IsActive, payments, "Проверка активности кнопки Платежи ");           
			Assert.AreEqual(deliveryEdit.btnPrintDeliveryBill.IsActive, deliveryBill, "Проверка активности кнопки Накладная ");           
			Assert.AreEqual(deliveryEdit.btnApply.IsActive, apply, "Проверка активности кнопки Сохранить ");           
			Assert.AreEqual(deliveryEdit.btnCancel.IsActive, cancel, "Проверка активности кнопки Выход ");
			// The order tab carries its own copies of the buttons with the Opened suffix; each is
			// held to the same flag as its data-tab counterpart.
			deliveryEdit.OpenDeliveryOrderTab();
			Assert.AreEqual(deliveryEdit.btnCancelOrderOpened.IsActive, cancelOrder, "Проверка активности кнопки Отменить");
			Assert.AreEqual(deliveryEdit.btnNotApprovedOpened.IsActive, unconfirm, "Проверка активности кнопки Неподтв. ");
			if (print != null)
				Assert.AreEqual(deliveryEdit.btnPrintOrderOpened.IsActive, print, "Проверка активности кнопки Готовить ");
			if (cooked != null)
				Assert.AreEqual(deliveryEdit.btnCookedOrderOpened.IsActive, cooked, "Проверка активности кнопки Приготовлено ");
			Assert.AreEqual(deliveryEdit.btnSendDeliveryOpened.IsActive, send, "Проверка активности кнопки Отправить ");
			Assert.AreEqual(deliveryEdit.btnDeliveredOpened.IsActive, delivered, "Проверка активности кнопки Доставл. ");
			Assert.AreEqual(deliveryEdit.btnCloseOpened.IsActive, close, "Проверка активности кнопки Закрыть ");
			Assert.AreEqual(deliveryEdit.btnGoBackOpened.IsActive, back, "Проверка активности кнопки Назад "); 
			Assert.AreEqual(deliveryEdit.btnGoToOrderOpened.IsActive, toOrder, "Проверка активности кнопки Заказ ");
			Assert.AreEqual(deliveryEdit.btnSwitchToDeliveryDataEditOpened.IsActive, dataEdit, "Проверка активности кнопки Клиент ");     
			Assert.AreEqual(deliveryEdit.btnProblemOpened.IsActive, problem, "Проверка активности кнопки Проблема ");           
			Assert.AreEqual(deliveryEdit.btnPreliminaryPaymentOpened.IsActive, payments, "Проверка активности кнопки Платежи ");           
			Assert.AreEqual(deliveryEdit.btnPrintDeliveryBillOpened.IsActive, deliveryBill, "Проверка активности кнопки Накладная ");           
			Assert.AreEqual(deliveryEdit.btnApplyOpened.IsActive, apply, "Проверка активности кнопки Сохранить ");           
			Assert.AreEqual(deliveryEdit.btnCancelOpened.IsActive, cancel, "Проверка активности кнопки Выход ");
		}

		/// <summary>
		/// Closed-order counterpart of DeliveryEditCheckButtons with 18 flags: four nullable
		/// delivered/close flags and two extra buttons that exist only on the order tab.
		/// </summary>
		public static void DeliveryClosedCheckButtons(IDeliveryOrderClosedView closedDelivery, bool cancelOrder, bool unconfirm, 
			bool print, bool send, bool? delivered, bool? notDelivered, bool? close, bool? notClosed, bool back, bool toOrder, 
			bool dataEdit, bool problem, bool payments, bool deliveryBill, bool apply, bool cancel, bool printCashMemo, bool storno)
        {
			TestContext.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			closedDelivery.OpenDeliveryDataTab();
			Assert.AreEqual(closedDelivery.btnCancelOrder.IsActive, cancelOrder, "Проверка активности кнопки Отменить");
			Assert.AreEqual(closedDelivery.btnUnconfirm.IsActive, unconfirm, "Проверка активности кнопки Неподтв. ");
			// Here print is a plain bool and always asserted, and there is no cooked button; the
			// nullable flags are the delivered and closed pairs instead.
			Assert.AreEqual(closedDelivery.btnPrintOrder.IsActive, print, "Проверка активности кнопки Готовить ");
			Assert.AreEqual(closedDelivery.btnSendDelivery.IsActive, send, "Проверка активности кнопки Отправить ");
			if (delivered != null)			
				Assert.AreEqual(closedDelivery.btnDelivered.IsActive, delivered, "Проверка активности кнопки Доставл. ");
			if (notDelivered != null)			
				Assert.AreEqual(closedDelivery.btnNotDelivered.IsActive, notDelivered, "Проверка активности кнопки Недоставл. ");
			if (close != null)			
				Assert.AreEqual(closedDelivery.btnClose.IsActive, close, "Проверка активности кнопки Закрыть ");
			if (notClosed != null)
				Assert.AreEqual(closedDelivery.btnNotClosed.IsActive, notClosed, "Проверка активности кнопки Не закрыт");
			Assert.AreEqual(closedDelivery.btnGoBack.IsActive, back, "Проверка активности кнопки Назад "); 
			Assert.AreEqual(closedDelivery.btnGoToOrder.IsActive, toOrder, "Проверка активности кнопки Заказ ");
			Assert.AreEqual(closedDelivery.btnSwitchToDeliveryDataEdit.IsActive, dataEdit, "Проверка активности кнопки Клиент ");     
			Assert.AreEqual(closedDelivery.btnProblem.IsActive, problem, "Проверка активности кнопки Проблема ");           
			Assert.AreEqual(closedDelivery.btnPreliminaryPayment.IsActive, payments, "Проверка активности кнопки Платежи ");           
			Assert.AreEqual(closedDelivery.btnPrintDeliveryBill.IsActive, deliveryBill, "Проверка активности кнопки Накладная ");           
			Assert.AreEqual(closedDelivery.btnApply.IsActive, apply, "Проверка активности кнопки Сохранить ");           
			Assert.AreEqual(closedDelivery.btnCancel.IsActive, cancel, "Проверка активности кнопки Выход ");
			// After this switch the view is left on the order tab; helpers that need the data tab
			// open it themselves.
			closedDelivery.OpenDeliveryOrderTab();
			// Cash memo and partial return are checked only on the order tab because the data-tab
			// list has no such buttons.
			Assert.AreEqual(closedDelivery.btnPrintCashMemo.IsActive, printCashMemo, "Проверка активности кнопки Товарный чек");
			Assert.AreEqual(closedDelivery.btnPartialStorno.IsActive, storno, "Проверка активности кнопки Вернуть оплату. ");
			// Remaining order-tab buttons use the Closed suffix and repeat the data-tab
			// expectations flag for flag.
			Assert.AreEqual(closedDelivery.btnCancelOrderClosed.IsActive, cancelOrder, "Проверка активности кнопки Отменить");
			Assert.AreEqual(closedDelivery.btnNotApprovedClosed.IsActive, unconfirm, "Проверка активности кнопки Неподтв. ");
			Assert.AreEqual(closedDelivery.btnPrintOrderClosed.IsActive, print, "Проверка активности кнопки Готовить ");
			Assert.AreEqual(closedDelivery.btnSendDeliveryClosed.IsActive, send, "Проверка активности кнопки Отправить ");
			if (delivered != null)
				Assert.AreEqual(closedDelivery.btnDeliveredClosed.IsActive, delivered, "Проверка активности кнопки Доставл. ");
			if (notDelivered != null)
				Assert.AreEqual(closedDelivery.btnNotDeliveredClosed.IsActive, notDelivered, "Проверка активности кнопки Недоставл. ");
			if (close != null)
				Assert.AreEqual(closedDelivery.btnCloseClosed.IsActive, close, "Проверка активности кнопки Закрыть ");
			if (notClosed != null)
				Assert.AreEqual(closedDelivery.btnNotClosedClosed.IsActive, notClosed, "Проверка активности кнопки Не закрыт");
			Assert.AreEqual(closedDelivery.btnGoBackClosed.IsActive, back, "Проверка активности кнопки Назад "); 
			Assert.AreEqual(closedDelivery.btnGoToOrderClosed.IsActive, toOrder, "Проверка активности кнопки Заказ ");
			Assert.AreEqual(closedDelivery.btnSwitchToDeliveryDataEditClosed.IsActive, dataEdit, "Проверка активности кнопки Клиент ");     
			Assert.AreEqual(closedDelivery.btnProblemClosed.IsActive, problem, "Проверка активности кнопки Проблема ");           
			Assert.AreEqual(closedDelivery.btnPreliminaryPaymentClosed.IsActive, payments, "Проверка активности кнопки Платежи ");           
			Assert.AreEqual(closedDelivery.btnPrintDeliveryBillClosed.IsActive, deliveryBill, "Проверка активности кнопки Накладная ");           
			Assert.AreEqual(closedDelivery.btnApplyClosed.IsActive, apply, "Проверка активности кнопки Сохранить ");           
			Assert.AreEqual(closedDelivery.btnCancelClosed.IsActive, cancel, "Проверка активности кнопки Выход ");
		}

		/// <summary>
		/// Checks the delivery bill button on both tabs; with isActive true it must also show one
		/// of two captions chosen by isCopy, and with isActive false only its disabled state is
		/// checked.
		/// </summary>
		public static void CheckDeliveryBillButton(IView view, bool isActive = true, bool isCopy = false)
		{
			switch (view)
			{
				case IDeliveryEditView deliveryEditView:
					deliveryEditView.OpenDeliveryDataTab();
					// The true and false branches are separate ifs, so exactly one runs; isActive
					// defaults to true.
					if (isActive == true)
                    {
						Assert.True(deliveryEditView.btnPrintDeliveryBill.IsActive, "Кнопка Накладная активна.");
						// For example, isActive true and isCopy false expect the caption
						// "НАКЛАДНАЯ"; isCopy true expects "КОПИЯ НАКЛАДНОЙ" instead.
						if (isCopy == false)
                        {
							Assert.AreEqual(deliveryEditView.btnPrintDeliveryBill.Text, "НАКЛАДНАЯ");
                        }						
						if (isCopy == true)
						{
							Assert.AreEqual(deliveryEditView.btnPrintDeliveryBill.Text, "КОПИЯ НАКЛАДНОЙ");
						}
					}
					// When the button must be disabled, its caption is not read.
					if (isActive == false)
					{
						Assert.False(deliveryEditView.btnPrintDeliveryBill.IsActive, "Кнопка Накладная неактивна.");
					}

					// The order-tab copy is then held to the same rules, and the view is left on
					// the order tab.
					deliveryEditView.OpenDeliveryOrderTab();
					if (isActive == true)
					{
						Assert.True(deliveryEditView.btnPrintDeliveryBillOpened.IsActive, "Кнопка Накладная активна.");
						if (isCopy == false)
						{
							Assert.AreEqual(deliveryEditView.btnPrintDeliveryBillOpened.Text, "НАКЛАДНАЯ");
						}
						if (isCopy == true)
						{
							Assert.AreEqual(deliveryEditView.btnPrintDeliveryBillOpened.Text, "КОПИЯ НАКЛАДНОЙ");
						}
					}
					if (isActive == false)
					{
						Assert.False(deliveryEditView.btnPrintDeliveryBillOpened.IsActive, "Кнопка Накладная неактивна.");
					}
					break;
				// Same sequence for the closed-order view, using the Closed-suffixed copy on the
				// order tab.
				case IDeliveryOrderClosedView deliveryOrderClosedView:
					deliveryOrderClosedView.OpenDeliveryDataTab();
					if (isActive == true)
					{
						Assert.True(deliveryOrderClosedView.btnPrintDeliveryBill.IsActive, "Кнопка Накладная активна.");
						if (isCopy == false)
						{
							Assert.AreEqual(deliveryOrderClosedView.btnPrintDeliveryBill.Text, "НАКЛАДНАЯ");
						}
						if (isCopy == true)
						{
							Assert.AreEqual(deliveryOrderClosedView.btnPrintDeliveryBill.Text, "КОПИЯ НАКЛАДНОЙ");
						}
					}
					if (isActive == false)
					{
						Assert.False(deliveryOrderClosedView.btnPrintDeliveryBill.IsActive, "Кнопка Накладная неактивна.");
					}

					deliveryOrderClosedView.OpenDeliveryOrderTab();
					if (isActive == true)
					{
						Assert.True(deliveryOrderClosedView.btnPrintDeliveryBillClosed.IsActive, "Кнопка Накладная активна.");
						if (isCopy == false)
						{
							Assert.AreEqual(deliveryOrderClosedView.btnPrintDeliveryBillClosed.Text, "НАКЛАДНАЯ");
						}
						if (isCopy == true)
						{
							Assert.AreEqual(deliveryOrderClosedView.btnPrintDeliveryBillClosed.Text, "КОПИЯ НАКЛАДНОЙ");
						}
					}
					if (isActive == false)
					{
						Assert.False(deliveryOrderClosedView.btnPrintDeliveryBillClosed.IsActive, "Кнопка Накладная неактивна.");
					}
					break;
			}
		}

		/// <summary>
		/// Opens the problem popup from each tab, asserts that the checkbox and the comment are
		/// both enabled or both disabled as isActive says, and cancels the popup each time.
		/// </summary>
		public static void CheckProblemFields(IView view, bool isActive = true)
		{
			switch (view)
			{
				case IDeliveryEditView DeliveryOrderEdit:
					DeliveryOrderEdit.OpenDeliveryDataTab();
					// The popup appears only after the click, so the wait below must come after
					// it.
					DeliveryOrderEdit.btnProblem.Click();
					// WaitForNavigate returns the popup view, which is the object the assertions
					// read from.
					IDeliveryProblemPopup DeliveryProblemPopup = TestContext.ViewManager.WaitForNavigate<IDeliveryProblemPopup>();
					if (isActive == true)
					{
						Assert.IsTrue(DeliveryProblemPopup.chkProblem.IsActive, "Проверка доступности галки Проблема для редактирования");
						Assert.IsTrue(DeliveryProblemPopup.txtComment.IsActive, "Проверка доступности текста Проблемы для редактирования");
					}
					if (isActive == false)
					{
						Assert.IsFalse(DeliveryProblemPopup.chkProblem.IsActive, "Проверка доступности галки Проблема для редактирования");
						Assert.IsFalse(DeliveryProblemPopup.txtComment.IsActive, "Проверка доступности текста Проблемы для редактирования");
					}
					// The popup is cancelled, not confirmed, so the checks leave the problem state
					// unchanged before the tab switch.
					DeliveryProblemPopup.btnCancel.Click();

					DeliveryOrderEdit.OpenDeliveryOrderTab();
					DeliveryOrderEdit.btnProblemOpened.Click();
					// A fresh wait re-fetches the popup opened from the order tab, replacing the
					// reference to the one just cancelled.
					DeliveryProblemPopup = TestContext.ViewManager.WaitForNavigate<IDeliveryProblemPopup>();
					if (isActive == true)
					{
						Assert.IsTrue(DeliveryProblemPopup.chkProblem.IsActive, "Проверка доступности галки Проблема для редактирования");
						Assert.IsTrue(DeliveryProblemPopup.txtComment.IsActive, "Проверка доступности текста Проблемы для редактирования");
					}
					if (isActive == false)
					{
						Assert.IsFalse(DeliveryProblemPopup.chkProblem.IsActive, "Проверка доступности галки Проблема для редактирования");
						Assert.IsFalse(DeliveryProblemPopup.txtComment.IsActive, "Проверка доступности текста Проблемы для редактирования");
					}
					DeliveryProblemPopup.btnCancel.Click();
					break;

				case IDeliveryOrderClosedView DeliveryOrderClosed:
					DeliveryOrderClosed.OpenDeliveryDataTab();
					DeliveryOrderClosed.btnProblem.Click();
					DeliveryProblemPopup = TestContext.ViewManager.WaitForNavigate<IDeliveryProblemPopup>();
					if (isActive == true)
					{
						Assert.IsTrue(DeliveryProblemPopup.chkProblem.IsActive, "Проверка доступности галки Проблема для редактирования");
						Assert.IsTrue(DeliveryProblemPopup.txtComment.IsActive, "Проверка доступности текста Проблемы для редактирования");
					}
					if (isActive == false)
					{
						Assert.IsFalse(DeliveryProblemPopup.chkProblem.IsActive, "Проверка доступности галки Проблема для редактирования");
						Assert.IsFalse(DeliveryProblemPopup.txtComment.IsActive, "Проверка доступности текста Проблемы для редактирования");
					}
					DeliveryProblemPopup.btnCancel.Click();

					// For a closed order, the order-tab popup is checked only while the
					// go-to-order button on the data tab is active; otherwise only the data-tab
					// popup is checked.
					if (DeliveryOrderClosed.btnGoToOrder.IsActive)
                    {
						DeliveryOrderClosed.OpenDeliveryOrderTab();
						DeliveryOrderClosed.btnProblemClosed.Click();
						DeliveryProblemPopup = TestContext.ViewManager.WaitForNavigate<IDeliveryProblemPopup>();
						if (isActive == true)
						{
							Assert.IsTrue(DeliveryProblemPopup.chkProblem.IsActive, "Проверка доступности галки Проблема для редактирования");
							Assert.IsTrue(DeliveryProblemPopup.txtComment.IsActive, "Проверка доступности текста Проблемы для редактирования");
						}
						if (isActive == false)
						{
							Assert.IsFalse(DeliveryProblemPopup.chkProblem.IsActive, "Проверка доступности галки Проблема для редактирования");
							Assert.IsFalse(DeliveryProblemPopup.txtComment.IsActive, "Проверка доступности текста Проблемы для редактирования");
						}
						DeliveryProblemPopup.btnCancel.Click();
					}					
					break;
			}
		}

		/// <summary>
		/// Opens the high-risk popup from the data tab of either view, checks that its checkbox and
		/// comment match isActive, then confirms it with OK and waits to return to a delivery view.
		/// </summary>
		public static void CheckBlackListFiels(IView view, bool isActive = true)
		{
			// Only the two delivery views have a branch that opens the popup; for any other view
			// nothing is clicked before the wait below.
			switch (view)
			{
				case IDeliveryEditView DeliveryEdit:
					DeliveryEdit.OpenDeliveryDataTab();
					DeliveryEdit.btnBlackListInfo.Click();
					break;
				case IDeliveryOrderClosedView DeliveryOrderClosed:
					DeliveryOrderClosed.OpenDeliveryDataTab();
					DeliveryOrderClosed.btnBlackListInfo.Click();
					break;
			}
			// The popup is awaited once here, after the switch, because both branches open it the
			// same way.
			ICustomerBlackListInfoEditPopup BlackListPopup = TestContext.ViewManager.WaitForNavigate<ICustomerBlackListInfoEditPopup>();
			if (isActive == true)
            {
				Assert.IsTrue(BlackListPopup.chkInBlackList.IsActive, "Проверка доступности галки Высокий риск");
				Assert.IsTrue(BlackListPopup.txtComment.IsActive, "Проверка доступности текста Высокий риск");
			}
			if (isActive == false)
			{
				Assert.IsFalse(BlackListPopup.chkInBlackList.IsActive, "Проверка доступности галки Высокий риск");
				Assert.IsFalse(BlackListPopup.txtComment.IsActive, "Проверка доступности текста Высокий риск");
			}
			// Unlike the problem popup, this one is closed with OK rather than cancel.
			BlackListPopup.btnOk.Click();
			// Waits for either delivery view, since the popup may have been opened from the edit
			// view or the closed-order view.
			TestContext.ViewManager.WaitForNavigate<IDeliveryEditView, IDeliveryOrderClosedView>();
		}
	}
}
