// Declares the host's automation API (Front's views, controls, models and services) as the framework calls it: a stand-in, not the host's own code.
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
	public interface IAdditionalOperationsView : IWithLockBaseView
	{
		IAdditionalOperationsModel Model { get; }
		IButton btnBanquetsReserves { get; }
		IButton btnCloseCafeSession { get; }
		IButton btnClosedOrders { get; }
		IButton btnCustomers { get; }
		IButton btnDelivery { get; }
		IButton btnOpenCafeSession { get; }
		IButton btnOrder { get; }
		IButton btnOrders { get; }
		IButton btnPastOrders { get; }
		IButton btnPayInMoney { get; }
		IButton btnProductStocks { get; }

		/// <summary>
		/// Opens the waiters' debts; no framework method clicks it, a user's test does.
		/// </summary>
		IButton btnWaiterDebts { get; }
	}

	public interface IAdvancedProductSearchPopup : IView
	{
		IAdvancedProductSearchModel Model { get; }
		IListBase<IProductSearchItemModel> lstItems { get; }
	}

	public interface IAmountPopup : IView
	{
		IButton btnOk { get; }
		INumpad numAmount { get; }
	}

	public interface IChangeViewPopup : IView
	{
		IChangeModel Model { get; }
		IButton btnOk { get; }
	}

	public interface IChooseCancelCauseTypePopup : IView
	{
		IButton btnComment { get; }
		IButton btnOk { get; }
		ITextBox txtComment { get; }
		IListBase<IRemovalTypeModel> lstRemovalTypes { get; }
	}

	public interface IChooseRemovalTypePopup : IView
	{
		IButton btnComment { get; }
		IButton btnOk { get; }
		ICheckBox chkKeyboard { get; }
		ITextBox txtComment { get; }
		IListBase<IRemovalTypeModel> lstRemovalTypes { get; }
	}

	public interface IChooserPopup : IView
	{
		IButton btnLeft { get; }
		IButton btnRight { get; }
		IListBase<IChooserItemModel> lstItems { get; }
	}

	public interface IChooseWriteoffTypePopup : IView
	{
		IButton btnOk { get; }
		IListBase<IWriteoffTypeModel> lstWriteoffTypes { get; }
	}

	public interface ICloseCafeSessionView : IView
	{
		ICloseCafeSessionModel Model { get; }
		IButton btnStep10Forward { get; }
		IButton btnStep1AllDeliveries { get; }
		IButton btnStep1Forward { get; }
		IButton btnStep2Forward { get; }
		IButton btnStep3Forward { get; }
		IButton btnStep3Print { get; }
		IButton btnStep5Forward { get; }
		IButton btnStep9Forward { get; }
		INumpad numRecalcSum { get; }
	}

	public interface IClosedOrderView : IView, IWithBackBaseView
	{
		IButton btnChangePaymentType { get; }
		IButton btnPartialStorno { get; }
	}

	public interface ICommonBaseView : IWithLockBaseView, IWithBackBaseView
	{
		IButton btnAdditional { get; }
	}

	public interface ICompoundOrderItemEditPopup : IView
	{
		IButton btnOk { get; }
		IButton btnSplit { get; }
		INamedListBase<ICommonModifierItemModel> lstCommonModifiers { get; }
		ICompoundItemComponentControl ctlCompoundItemComponentSecond { get; }
	}

	public interface ICountPopup : IView
	{
		IButton btnAdditionalOrder { get; }
		IButton btnGuestCount1 { get; }
		IButton btnGuestCount2 { get; }
		IButton btnGuestCount3 { get; }
		IButton btnGuestCount4 { get; }
		IButton btnGuestCount5 { get; }
		IButton btnGuestCount6 { get; }
		IButton btnGuestCount7 { get; }
		IButton btnGuestCount8 { get; }
		IButton btnMore { get; }
	}

	public interface ICurrentClosedOrdersView : ICommonBaseView
	{
		IButton btnPartialStorno { get; }
		IListBase<IClosedOrderItemModel> lstClosedOrders { get; }
	}

	public interface ICustomerAdditionalInfoEditPopup : IView
	{
		IButton btnCustomerEmail { get; }
		IButton btnOk { get; }
		ICheckBox chkKeyboard { get; }
		ITextBox txtCustomerEmail { get; }
	}

	public interface ICustomerBlackListInfoEditPopup : IView
	{
		IButton btnOk { get; }
		ICheckBox chkInBlackList { get; }
		ITextBox txtComment { get; }
	}

	public interface ICustomerEditPopup : IView
	{
		IButton btnOk { get; }
		ICheckBox chkKeyboard { get; }
		ITextBox txtCustomerCardNumber { get; }
		ITextBox txtCustomerComments { get; }
		ITextBox txtCustomerEmail { get; }
		ITextBox txtCustomerName { get; }
		ITextBox txtCustomerPhone { get; }
		ITextBox txtCustomerSurname { get; }
	}

	public interface ICustomerInBlackListWarningPopup : IView
	{
		IButton btnOk { get; }
		ILabel lblWarningMessage { get; }
	}

	public interface IDatePopup : IView
	{
		IButton btnOk { get; }
		ICalendar calDate { get; }
	}

	public interface IDateTimePopup : IView
	{
		IButton btnOk { get; }
	}

	public interface IDeliveriesListView : ICommonBaseView
	{
		IButton btnCreateCourierDelivery { get; }
		IButton btnCreateSelfServiceDelivery { get; }
		IButton btnLock { get; }
		ICheckBox chkShowCancelled { get; }
		ICheckBox chkShowClosed { get; }
		IListBase<IDeliveryListItemModel> lstDeliveries { get; }
	}

	public interface IDeliveryDataEditBaseView
	{
		IButton btnBlackListInfo { get; }
	}

	public interface IDeliveryEditView : IView, IDeliveryDataEditBaseView
	{
		IDeliveryEditModel Model { get; }
		IButton btnAdditional { get; }
		IButton btnAdditionalOrder { get; }
		IButton btnAddressComments { get; }
		IButton btnAmount { get; }
		IButton btnApply { get; }
		IButton btnApplyOpened { get; }
		IButton btnBuilding { get; }
		IButton btnCancel { get; }
		IButton btnCancelOpened { get; }
		IButton btnCancelOrder { get; }
		IButton btnCancelOrderOpened { get; }
		IButton btnClose { get; }
		IButton btnCloseOpened { get; }
		IButton btnComments { get; }
		IButton btnCookedOrder { get; }
		IButton btnCookedOrderOpened { get; }
		IButton btnCustomerAdditionalInfo { get; }
		IButton btnCustomerAddressSelect { get; }
		IButton btnCustomerCardNumber { get; }
		IButton btnCustomerComments { get; }
		IButton btnCustomerName { get; }
		IButton btnCustomerPhone { get; }
		IButton btnCustomerPhoneSelect { get; }
		IButton btnCustomerSurname { get; }
		IButton btnDelete { get; }
		IButton btnDelivered { get; }
		IButton btnDeliveredOpened { get; }
		IButton btnDiscounts { get; }
		IButton btnDoorphone { get; }
		IButton btnEditProductComment { get; }
		IButton btnEntrance { get; }
		IButton btnFlat { get; }
		IButton btnFloor { get; }
		IButton btnGoBack { get; }
		IButton btnGoBackOpened { get; }
		IButton btnGoToOrder { get; }
		IButton btnGoToOrderOpened { get; }
		IButton btnHouse { get; }
		IButton btnLockOrder { get; }
		IButton btnLockUI { get; }
		IButton btnNotApprovedOpened { get; }
		IButton btnPizzaBuilder { get; }
		IButton btnPreliminaryPayment { get; }
		IButton btnPreliminaryPaymentOpened { get; }
		IButton btnPrintDeliveryBill { get; }
		IButton btnPrintDeliveryBillOpened { get; }
		IButton btnPrintOrder { get; }
		IButton btnPrintOrderOpened { get; }
		IButton btnProblem { get; }
		IButton btnProblemOpened { get; }
		IButton btnSelectAdvertisement { get; }
		IButton btnSelectCourier { get; }
		IButton btnSelectOrderType { get; }
		IButton btnSelectRegion { get; }
		IButton btnSelectTime { get; }
		IButton btnSendDelivery { get; }
		IButton btnSendDeliveryOpened { get; }
		IButton btnSwitchToDeliveryDataEdit { get; }
		IButton btnSwitchToDeliveryDataEditOpened { get; }
		IButton btnUnconfirm { get; }
		ICheckBox chkKeyboard { get; }
		ITextBox txtAddressComments { get; }
		ITextBox txtBuilding { get; }
		ITextBox txtComments { get; }
		ITextBox txtCustomerCardNumber { get; }
		ITextBox txtCustomerComments { get; }
		ITextBox txtCustomerName { get; }
		ITextBox txtCustomerPhone { get; }
		ITextBox txtCustomerSurname { get; }
		ITextBox txtDoorphone { get; }
		ITextBox txtEntrance { get; }
		ITextBox txtFlat { get; }
		ITextBox txtFloor { get; }
		ITextBox txtHouse { get; }
		IListBase<IAvailableModifierModelBase> lstModifiers { get; }
		IListBase<IOrderItemModel> lstOrderItems { get; }
		INamedListBase<IMenuProductModel> lstProducts { get; }
	}

	public interface IDeliveryOrderClosedView : IView, IDeliveryDataEditBaseView
	{
		IDeliveryOrderClosedModel Model { get; }
		IButton btnAddressComments { get; }
		IButton btnApply { get; }
		IButton btnApplyClosed { get; }
		IButton btnCancel { get; }
		IButton btnCancelClosed { get; }
		IButton btnCancelOrder { get; }
		IButton btnCancelOrderClosed { get; }
		IButton btnClose { get; }
		IButton btnCloseClosed { get; }
		IButton btnCustomerAdditionalInfo { get; }
		IButton btnCustomerAddressSelect { get; }
		IButton btnCustomerPhoneSelect { get; }
		IButton btnDelivered { get; }
		IButton btnDeliveredClosed { get; }
		IButton btnGoBack { get; }
		IButton btnGoBackClosed { get; }
		IButton btnGoToOrder { get; }
		IButton btnGoToOrderClosed { get; }
		IButton btnLockOrder { get; }
		IButton btnLockUI { get; }
		IButton btnNotApprovedClosed { get; }
		IButton btnNotClosed { get; }
		IButton btnNotClosedClosed { get; }
		IButton btnNotDelivered { get; }
		IButton btnNotDeliveredClosed { get; }
		IButton btnPartialStorno { get; }
		IButton btnPreliminaryPayment { get; }
		IButton btnPreliminaryPaymentClosed { get; }
		IButton btnPrintCashMemo { get; }
		IButton btnPrintDeliveryBill { get; }
		IButton btnPrintDeliveryBillClosed { get; }
		IButton btnPrintOrder { get; }
		IButton btnPrintOrderClosed { get; }
		IButton btnProblem { get; }
		IButton btnProblemClosed { get; }
		IButton btnSelectAdvertisement { get; }
		IButton btnSelectOrderType { get; }
		IButton btnSelectRegion { get; }
		IButton btnSelectTime { get; }
		IButton btnSendDelivery { get; }
		IButton btnSendDeliveryClosed { get; }
		IButton btnSwitchToDeliveryDataEdit { get; }
		IButton btnSwitchToDeliveryDataEditClosed { get; }
		IButton btnUnconfirm { get; }
		ICheckBox chkKeyboard { get; }
		ITextBox txtBuilding { get; }
		ITextBox txtComments { get; }
		ITextBox txtCustomerCardNumber { get; }
		ITextBox txtCustomerComments { get; }
		ITextBox txtCustomerName { get; }
		ITextBox txtCustomerPhone { get; }
		ITextBox txtCustomerSurname { get; }
		ITextBox txtDoorphone { get; }
		ITextBox txtEntrance { get; }
		ITextBox txtFlat { get; }
		ITextBox txtFloor { get; }
		ITextBox txtHouse { get; }
	}

	public interface IDeliveryProblemPopup : IView
	{
		IButton btnCancel { get; }
		IButton btnOk { get; }
		ICheckBox chkProblem { get; }
		ITextBox txtComment { get; }
	}

	public interface IDiscountsPopup : IView
	{
		IButton btnAddDeliveryGuest { get; }
		IButton btnOK { get; }
		IListBase<IDiscountItemModel> lstAvailableItems { get; }
	}

	public interface IDocumentEditView : IView
	{
		IButton btnAmount { get; }
	}

	public interface IGroupModifierPopup : IView
	{
		IGroupModifierModel Model { get; }
		IButton btnOk { get; }
		IListBase<IGroupModifierItemModel> lstModifiers { get; }
	}

	public interface IKeyboardPopup : IView
	{
		IButton btnOk { get; }
		ITextBox txtInput { get; }
	}

	public interface ILoginView : IView
	{
	}

	public interface IMessagePopup : IView
	{
		IMessageModel Model { get; }
		IButton btnCancel { get; }
		IButton btnLeft { get; }
		IButton btnMiddle { get; }
		IButton btnNo { get; }
		IButton btnOK { get; }
		IButton btnRetry { get; }
		IButton btnRight { get; }
		IButton btnYes { get; }
	}

	public interface IMoneyPopup : IView
	{
		IButton btnOk { get; }
		INumpad numInput { get; }
	}

	public interface IMultiCashRegistersSelectionPopup : IView
	{
		IButton btnDontSplit { get; }
		IButton btnShouldSplit { get; }
	}

	public interface INumpadPopup : IView
	{
		IButton btnOk { get; }
		INumpad numCount { get; }
	}

	public interface IOpenCafeSessionView : IView
	{
		IButton btnStep1Forward { get; }
		IButton btnStep2Finish { get; }
	}

	public interface IOpenPriceEditPopup : IView
	{
		IButton btnCancel { get; }
		IButton btnComment { get; }
		IButton btnDelete { get; }
		IButton btnOk { get; }
		ICheckBox chkKeyboard { get; }
		ITextBox txtComment { get; }
		INumpad numPrice { get; }
	}

	public interface IOrderEditFFView : ICommonBaseView
	{
		IOrderEditModel Model { get; }
		IButton btnCash { get; }
		IButton btnDiscount { get; }
		IListBase<IOrderItemModel> lstOrderItems { get; }
		INamedListBase<IMenuProductModel> lstProducts { get; }
	}

	public interface IOrderEditView : ICommonBaseView
	{
		IOrderEditModel Model { get; }
		IButton btnAddGuest { get; }
		IButton btnAmount { get; }
		IButton btnCancelPrecheque { get; }
		IButton btnCash { get; }
		IButton btnChangePriceListDocument { get; }
		IButton btnChangeTimePayServiceTimeLimit { get; }
		IButton btnCourse2 { get; }
		IButton btnCourse3 { get; }
		IButton btnCourse4 { get; }
		IButton btnCourseVip { get; }
		IButton btnCut { get; }
		IButton btnDelete { get; }
		IButton btnDiscounts { get; }
		IButton btnEditProductComment { get; }
		IButton btnEditProductOpenPrice { get; }
		IButton btnGuestCount { get; }
		IButton btnMove { get; }
		IButton btnOrderType { get; }
		IButton btnOrderWaiter { get; }
		IButton btnPizzaBuilder { get; }
		IButton btnPrecheque { get; }
		IButton btnPrepay { get; }
		IButton btnPrint { get; }
		IButton btnSelectAdditionalInactivePriceListDocument { get; }
		ICheckBox chkToggleCourses { get; }
		IListBase<IAvailableModifierModelBase> lstModifiers { get; }
		IListBase<IOrderItemModel> lstOrderItems { get; }
		INamedListBase<IMenuProductModel> lstProducts { get; }
	}

	public interface IOrderItemProductCommentEditPopup : IView
	{
		IButton btnOk { get; }
		ITextBox txtComment { get; }
	}

	public interface IOrderMovePopup : IView
	{
		IButton btnClose { get; }
		IButton btnMergeOrders { get; }
		IButton btnMoveDishesToNewOrderOfOtherWaiter { get; }
		IButton btnMoveDishesToOtherOrderOfSameWaiter { get; }
		IButton btnMoveToAnotherTable { get; }
	}

	public interface IOrdersByAllTablesView : IPrimaryViewBaseView, ICommonBaseView
	{
	}

	public interface IOrdersByWaiterView : ICommonBaseView, IPrimaryViewBaseView
	{
		IButton btnBanquetsReserves { get; }
		IButton btnDelete { get; }
		IButton btnFastCheque { get; }
		IButton btnPayOrderOnWaiter { get; }
		IButton btnSectionSchema { get; }
		IListBase<ISlotGroupModel> lstSlotGroups { get; }
		IListBase<ISlotModel> lstSlots { get; }
	}

	public interface IPastOrdersPopup : IView
	{
		IPastOrdersModel Model { get; }
		IButton btnReturnOrder { get; }
		IListBase<IPastOrderModel> lstOrders { get; }
	}

	public interface IPayInOutPopup : IView
	{
		IButton btnDo { get; }
		IButton btnExactSum { get; }
		ICheckBox chkKeyboard { get; }
		ITextBox txtComment { get; }
		INumpad numSum { get; }
	}

	public interface IPaymentView : IView
	{
		IButton btnExactSum { get; }
		IButton btnOrder { get; }
		IButton btnPay { get; }
		IButton btnPrepay { get; }
		IButton btnTypeBankCard { get; }
		IButton btnTypeCash { get; }
		IButton btnTypeNonCash { get; }
		IButton btnTypeWriteOff { get; }
		INumpad numSum { get; }
		IListBase<IPaymentItemModel> lstPayments { get; }
	}

	public interface IPermissionPopup : IView
	{
		IButton btnCancel { get; }
		ICheckBox chkExpand { get; }
		INumpad numCard { get; }
	}

	public interface IPhoneKeyboardPopup : IView
	{
		IPhoneKeyboardModel Model { get; }
		IButton btnOk { get; }
	}

	public interface IPreliminaryPaymentsPopup : IView
	{
		IButton btnAddPrepay { get; }
		IButton btnExactSum { get; }
		IButton btnPreliminaryPaymentsPay { get; }
		INumpad numSum { get; }
	}

	public interface IPrepaysPopup : IView
	{
		IButton btnAddPrepay { get; }
		IButton btnCheque { get; }
		IButton btnClose { get; }
		IButton btnDeletePrepay { get; }
		IButton btnExactSum { get; }
		IButton btnTypeBankCard { get; }
		IButton btnTypeCash { get; }
		IButton btnTypeNonCash { get; }
		INumpad numSum { get; }
	}

	public interface IPriceListDocumentChooserPopup : IView
	{
		IButton btnOk { get; }
		IListBase<IPriceListDocumentModel> lstItems { get; }
	}

	public interface IPrimaryViewBaseView : IView
	{
		IButton btnByWaiters { get; }
	}

	public interface IProductAssemblyChartPopup : IView
	{
	}

	public interface IProductStockActionPopup : IView
	{
		IButton btnAssemblyChart { get; }
		IButton btnClose { get; }
		IButton btnCook { get; }
		IButton btnEditCook { get; }
		IButton btnEditWriteoff { get; }
		IButton btnOk { get; }
		IButton btnPrintPriceTicket { get; }
		IButton btnWriteoff { get; }
		ITextBox txtBatchesFormula { get; }
		INumpad numAmount { get; }
	}

	public interface IProductStocksView : ICommonBaseView
	{
		IButton btnSelectProductAndShowAssemblyChart { get; }
		IButton btnWriteoffAll { get; }
		IListBase<IProductStockItemModel> lstItems { get; }
	}

	public interface IReportSettingsPopup : IView
	{
		IButton btnReady { get; }
	}

	public interface IReserveEditView : IView, IWithBackBaseView
	{
		IButton btnCustomerAdditionalInfo { get; }
		IButton btnOrder { get; }
		IButton btnSelectTable { get; }
		ICheckBox chkKeyboard { get; }
		ITextBox txtActivityType { get; }
		ITextBox txtComments { get; }
		ITextBox txtCustomerName { get; }
		ITextBox txtCustomerPhone { get; }
		ITextBox txtCustomerSurname { get; }
	}

	public interface IReservesListView : ICommonBaseView
	{
		IButton btnChangeDay { get; }
		IButton btnNewReserve { get; }
		IButton btnNextDay { get; }
		IButton btnSectionSchema { get; }
		IListBase<IReserveModel> lstReserves { get; }
	}

	public interface IReservesSectionSchemaPopup : IView
	{
		IListBase<ISectionModel> lstSections { get; }
		IListBase<ITableModel> lstTables { get; }
	}

	public interface IReturnProductsAdditionalOperationsPopup : IView
	{
		IButton btnChooseOrderType { get; }
		IButton btnChooseRestaurantSection { get; }
		IButton btnChooseTaxationSystem { get; }
	}

	public interface IReturnProductsView : ICommonBaseView
	{
		IButton btnAdditionalOperations { get; }
		IButton btnAmount { get; }
		IButton btnDelete { get; }
		IButton btnModifier { get; }
		IButton btnPrice { get; }
		IButton btnReturnProducts { get; }
		IListBase<IReturnProductItemModel> lstProducts { get; }
		IMenuControl ctlMenu { get; }
	}

	public interface ISearchPastOrdersPopup : IView
	{
		IButton btnOk { get; }
		INumpad numNumber { get; }
	}

	public interface ISectionSchemaPopup : IView
	{
		IButton btnMultipleSelectionMode { get; }
		IButton btnOk { get; }
		IButton btnSelectAllTables { get; }
		IListBase<ISectionModel> lstSections { get; }
		IListBase<ITableModel> lstTables { get; }
	}

	public interface ISectionSchemaView : IPrimaryViewBaseView, ICommonBaseView
	{
		IListBase<ITableModel> lstTables { get; }
	}

	public interface ISplitProductPopup : IView
	{
		IButton btnOk { get; }
		ICheckBox chkAmongGuests { get; }
		INumpad numNumber { get; }
		IRadioButton rbtIntoTwoUnequalParts { get; }
	}

	public interface IStreetEditPopup : IView
	{
		IButton btnOk { get; }
		IButton btnStreetCity { get; }
		IButton btnStreetName { get; }
		ICheckBox chkKeyboard { get; }
		ITextBox txtStreetName { get; }
	}

	public interface IStringListEditPopup : IView
	{
		IButton btnAdd { get; }
		IButton btnClose { get; }
		IListBase<IStringListItemModel> lstItems { get; }
	}

	public interface IStringSearchCityPopup : IView
	{
		IListBase<IStringSearchItemModel> lstItems { get; }
	}

	public interface IStringSearchCourierPopup : IView
	{
		IButton btnCancel { get; }
		ITextBox txtSearchString { get; }
		IListBase<IStringSearchItemModel> lstItems { get; }
	}

	public interface IStringSearchCustomerAddressPopup : IView
	{
		IButton btnCreateNew { get; }
	}

	public interface IStringSearchCustomerPopup : IView
	{
		IButton btnCreateNew { get; }
		IButton btnOk { get; }
		ITextBox txtSearchString { get; }
		IListBase<IStringSearchItemModel> lstItems { get; }
	}

	public interface IStringSearchStreetPopup : IView
	{
		IButton btnCreateNew { get; }
		ITextBox txtSearchString { get; }
		IListBase<IStringSearchItemModel> lstItems { get; }
	}

	public interface IStringSearchUserSelectionPopup : IView
	{
		IButton btnOk { get; }
	}

	public interface IStringSearchWaiterPopup : IView
	{
		IStringSearchModel Model { get; }
		IListBase<IStringSearchItemModel> lstItems { get; }
	}

	public interface ITableNumberPopup : IView
	{
		IButton btnOk { get; }
		IButton btnSectionSchema { get; }
		INumpad numNumber { get; }
	}

	public interface ITimeLimitEditPopup : IView
	{
		IButton btnFact { get; }
		IButton btnOk { get; }
		INumpad numTime { get; }
	}

	public interface IView
	{
		string TypeName { get; }
	}

	public interface IVoucherPaymentPopup : IView
	{
		IButton btnOk { get; }
		INumpad numVoucherCount { get; }
	}

	public interface IWaiterDebtListView : ICommonBaseView
	{
		IListBase<IWaiterDebtModel> lstDebts { get; }
	}

	public interface IWaiterOrdersPopup : IView
	{
		IButton btnCancel { get; }
		IListBase<ISlotModel> lstSlots { get; }
	}

	public interface IWithBackBaseView
	{
		IButton btnBack { get; }
	}

	public interface IWithLockBaseView : IView
	{
		IButton btnLock { get; }
	}
}
