// Declares the host's automation API (Front's views, controls, models and services) as the framework calls it: a stand-in, not the host's own code.
using System;
using System.Collections.Generic;
using Brarovo.Front.Automation.Interfaces.Data;

namespace Brarovo.Front.Automation.Interfaces.Models
{
	public interface IAvailableModifierModelBase
	{
		string Name { get; }
	}

	public interface IOrderAvailableGroupModifierModel : IAvailableModifierModelBase
	{
	}

	public interface IOrderEditModel
	{
		IReadOnlyList<IOrderItemModel> Items { get; }
		IOrderModel Order { get; }
		decimal PrepaysSum { get; }
		TableServiceState State { get; }
		decimal Sum { get; }
	}

	public interface IOrderItemModel
	{
		string Name { get; }
	}

	public interface IOrderProductBaseModel : IOrderItemModel
	{
		decimal Amount { get; }
	}

	public interface IOrderCommentItemModel : IOrderItemModel
	{
	}

	public interface IOrderComponentModel : IOrderItemModel
	{
	}

	public interface IOrderComponentModifierModel : IOrderItemModel
	{
	}

	public interface IOrderCompoundCommentItemModel : IOrderItemModel
	{
	}

	public interface IOrderCompoundModel : IOrderItemModel
	{
	}

	public interface IOrderGroupModifierModel : IOrderItemModel
	{
	}

	public interface IOrderGuestModel : IOrderItemModel
	{
	}

	public interface IOrderModifierModel : IOrderProductBaseModel
	{
	}

	public interface IOrderProductModel : IOrderProductBaseModel
	{
	}

	public interface IOrderTimePayServiceModel : IOrderItemModel
	{
	}

	public interface IReserveModel
	{
		int Number { get; }
	}

	public interface IOrderModel
	{
		IReadOnlyList<IOrderItemModel> Items { get; }
		int Number { get; }
		decimal Sum { get; }
	}

	public interface IAdditionalOperationsModel
	{
		int ClosedSessionsCount { get; }
		int OpenSessionsCount { get; }
	}

	public interface IAdvancedProductSearchModel
	{
		IReadOnlyList<IProductSearchItemModel> Items { get; }
	}

	public interface IProductSearchItemModel
	{
		string DisplayName { get; }
	}

	public interface IChangeModel
	{
		string CurrentCurrencySum { get; }
	}

	public interface ICloseCafeSessionModel
	{
		CafeSessionWizardStep CurrentStep { get; }
	}

	public interface IDeliveryEditModel
	{
		DateTime DateTime { get; }
		IDeliveryModel Delivery { get; }
		IOrderModel Order { get; }
		IOrderTypeModel OrderType { get; }
	}

	public interface IDeliveryModel
	{
		DeliveryStatus Status { get; }
	}

	public interface IOrderTypeModel
	{
		string Name { get; }
	}

	public interface IDeliveryOrderClosedModel
	{
		IOrderTypeModel OrderType { get; }
	}

	public interface IGroupModifierModel
	{
		IReadOnlyList<IGroupModifierItemModel> Modifiers { get; }
	}

	public interface IGroupModifierItemModel
	{
		string Name { get; }
	}

	public interface IMessageModel
	{
		string Message { get; }
	}

	public interface IPastOrdersModel
	{
		IReadOnlyList<IPastOrderModel> Orders { get; }
	}

	public interface IPastOrderModel
	{
		int Number { get; }
	}

	public interface IPhoneKeyboardModel
	{
		string Phone { set; }
	}

	public interface IStringSearchModel
	{
		IReadOnlyList<IStringSearchItemModel> Items { get; }
	}

	public interface IStringSearchItemModel
	{
		string DisplayName { get; }
	}

	public interface IRemovalTypeModel
	{
		string Name { get; }
	}

	public interface IWriteoffTypeModel
	{
		string Name { get; }
	}

	public interface IChooserItemModel
	{
		string Name { get; }
	}

	public interface IClosedOrderItemModel
	{
		int Number { get; }
	}

	public interface IDeliveryListItemModel
	{
		int Number { get; }

		/// <summary>
		/// Read by a user's test, as the list shows it; the framework reads only the number.
		/// </summary>
		DeliveryStatus Status { get; }
	}

	public interface IDiscountItemModel
	{
		string Name { get; }
	}

	public interface ISlotGroupModel
	{
		string WaiterName { get; }
	}

	public interface ISlotModel
	{
	}

	public interface IPaymentItemModel
	{
		string Name { get; }
	}

	public interface IPriceListDocumentModel
	{
		string Name { get; }
	}

	public interface IProductStockItemModel
	{
		string Name { get; }
	}

	public interface ISectionModel
	{
		string Name { get; }
	}

	public interface ITableModel
	{
		int Number { get; }
	}

	public interface IReturnProductItemModel
	{
		string Name { get; }
	}

	public interface IStringListItemModel
	{
		string Value { get; }
	}

	public interface IWaiterDebtModel
	{
		IWaiterModel Waiter { get; }
	}

	public interface IWaiterModel
	{
		string Name { get; }
	}

	public interface IMenuProductModel
	{
	}

	public interface ICommonModifierItemModel
	{
	}
}
