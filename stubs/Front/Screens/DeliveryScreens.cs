// Part of the stand-in Front, not the host's own code: the deliveries, a delivery's customer and
// order tabs, and the steps that move it through its statuses.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	/// <summary>
	/// The saved deliveries, without the closed and the cancelled ones unless asked; a new one
	/// starts from a found customer or a new one.
	/// </summary>
	internal sealed class DeliveriesScreen : CommonScreen
	{
		public const string CourierType = "Доставка курьером";
		public const string SelfServiceType = "Доставка самовывоз";
		private const int DeliverySlot = -2;

		public DeliveriesScreen(FrontApp front) : base(front, typeof(IDeliveriesListView))
		{
			var showClosed = Check(nameof(IDeliveriesListView.chkShowClosed));
			var showCancelled = Check(nameof(IDeliveriesListView.chkShowCancelled));
			List(nameof(IDeliveriesListView.lstDeliveries), () => front.State.Orders
				.Where(o => o.Delivery?.Saved == true && (showClosed.IsChecked || !o.Delivery.Closed) && (showCancelled.IsChecked || !o.Delivery.Cancelled))
				.Select(o => Models.Create<IDeliveryListItemModel>(("Number", () => o.Number), ("Status", () => o.Delivery.Status))),
				item => Open(front, front.State.Orders.Last(o => o.Delivery != null && o.Number == item.Number)));
			Button(nameof(IDeliveriesListView.btnCreateCourierDelivery), () => Create(CourierType));
			Button(nameof(IDeliveriesListView.btnCreateSelfServiceDelivery), () => Create(SelfServiceType));
		}

		/// <summary>
		/// A delivery on its way or delivered opens on the closed view.
		/// </summary>
		public static void Open(FrontApp front, OrderData order)
		{
			var status = order.Delivery.Status;
			front.Navigate(status == DeliveryStatus.Sent || status == DeliveryStatus.Delivered ? new DeliveryClosedScreen(front, order) : (Screen)new DeliveryEditScreen(front, order));
		}

		private void Create(string type)
		{
			void Start(CustomerData customer)
			{
				var order = Front.NewOrder(Front.User.Name, DeliverySlot, Enumerable.Empty<int>(), 1);
				order.Delivery = new DeliveryData
				{
					OrderType = type,
					DateTime = DateTime.Now.AddMinutes(type == SelfServiceType ? 10 : 60),
					CustomerName = customer?.Name,
					CustomerSurname = customer?.Surname,
					CustomerPhone = customer?.Phones.FirstOrDefault(),
					CustomerCard = customer?.Card,
					CustomerComments = customer?.Comment
				};
				Front.Navigate(new DeliveryEditScreen(Front, order));
			}
			Front.Show(new CustomerSearchPopupScreen(Front, Start, () => Start(null)));
		}

		/// <summary>
		/// Closing asks the payment of what is not paid yet, else the closing time.
		/// </summary>
		public static void CloseDelivery(FrontApp front, OrderData order)
		{
			if (order.Due > 0)
			{
				order.InPayment = true;
				front.Navigate(new PaymentScreen(front, order));
			}
			else
				front.Show(DateTimePopup(front, () =>
				{
					front.CloseOrder(order);
					front.Navigate(new DeliveriesScreen(front));
				}));
		}

		public static Screen DateTimePopup(FrontApp front, Action ok)
		{
			var popup = new Screen(front, typeof(IDateTimePopup));
			popup.Button(nameof(IDateTimePopup.btnOk), () =>
			{
				popup.Close();
				ok();
			});
			return popup;
		}

		/// <summary>
		/// The users that deliver, found by part of the name.
		/// </summary>
		public static Screen CourierPopup(FrontApp front, DeliveryData delivery)
		{
			var popup = new Screen(front, typeof(IStringSearchCourierPopup));
			var search = popup.Text(nameof(IStringSearchCourierPopup.txtSearchString));
			popup.List(nameof(IStringSearchCourierPopup.lstItems), () => front.Data.Users.Where(u => u.Name.Contains(search.Text))
				.Select(u => Models.Create<IStringSearchItemModel>(("DisplayName", () => u.Name))), courier =>
				{
					popup.Close();
					delivery.Courier = courier.DisplayName;
				});
			popup.Button(nameof(IStringSearchCourierPopup.btnCancel), popup.Close);
			return popup;
		}
	}

	/// <summary>
	/// A delivery not yet on its way: the customer tab and the order tab, whose controls are
	/// active only while it is shown; the buttons of the order tab are the "Opened" twins of those
	/// of the customer tab. A courier delivery is sent; one picked up is handed out by its close
	/// button, and both are then closed from the closed view.
	/// </summary>
	internal sealed class DeliveryEditScreen : OrderEditScreen
	{
		private static readonly string[] OrderTabControls =
		{
			nameof(IDeliveryEditView.lstProducts), nameof(IDeliveryEditView.lstOrderItems), nameof(IDeliveryEditView.lstModifiers),
			nameof(IDeliveryEditView.btnDiscounts), nameof(IDeliveryEditView.btnAmount), nameof(IDeliveryEditView.btnDelete),
			nameof(IDeliveryEditView.btnEditProductComment), nameof(IDeliveryEditView.btnPizzaBuilder)
		};

		private readonly OrderData order;
		private readonly DeliveryData delivery;
		private bool orderTab;
		private bool changed;
		private readonly List<ItemData> itemsBefore;
		private readonly DeliveryData deliveryBefore;

		public DeliveryEditScreen(FrontApp front, OrderData order) : base(front, order, typeof(IDeliveryEditView))
		{
			this.order = order;
			delivery = order.Delivery;
			itemsBefore = order.Items.ToList();
			deliveryBefore = FrontData.Copy(delivery);
			foreach (var control in OrderTabControls.Select(Find))
			{
				var active = control.Active;
				control.Active = () => orderTab && active();
			}
			var orderModel = Models.Create<IOrderModel>(("Number", () => order.Number), ("Items", Rows), ("Sum", () => order.Sum));
			Model = Models.Create<IDeliveryEditModel>(("DateTime", () => delivery.DateTime), ("Order", () => orderModel),
				("Delivery", () => Models.Create<IDeliveryModel>(("Status", () => delivery.Status))),
				("OrderType", () => Models.Create<IOrderTypeModel>(("Name", () => delivery.OrderType))));

			Check(nameof(IDeliveryEditView.chkKeyboard), () => !orderTab);
			Field(nameof(IDeliveryEditView.txtCustomerName), () => delivery.CustomerName, v => delivery.CustomerName = v);
			Field(nameof(IDeliveryEditView.txtCustomerSurname), () => delivery.CustomerSurname, v => delivery.CustomerSurname = v);
			Field(nameof(IDeliveryEditView.txtCustomerPhone), () => delivery.CustomerPhone, v => delivery.CustomerPhone = v);
			Field(nameof(IDeliveryEditView.txtCustomerCardNumber), () => delivery.CustomerCard, v => delivery.CustomerCard = v);
			Field(nameof(IDeliveryEditView.txtCustomerComments), () => delivery.CustomerComments, v => delivery.CustomerComments = v);
			Field(nameof(IDeliveryEditView.txtHouse), () => delivery.House, v => delivery.House = v);
			Field(nameof(IDeliveryEditView.txtFlat), () => delivery.Flat, v => delivery.Flat = v);
			Field(nameof(IDeliveryEditView.txtEntrance), () => delivery.Entrance, v => delivery.Entrance = v);
			Field(nameof(IDeliveryEditView.txtBuilding), () => delivery.Building, v => delivery.Building = v);
			Field(nameof(IDeliveryEditView.txtFloor), () => delivery.Floor, v => delivery.Floor = v);
			Field(nameof(IDeliveryEditView.txtDoorphone), () => delivery.Doorphone, v => delivery.Doorphone = v);
			Field(nameof(IDeliveryEditView.txtAddressComments), () => delivery.AddressComments, v => delivery.AddressComments = v);
			Field(nameof(IDeliveryEditView.txtComments), () => delivery.Comments, v => delivery.Comments = v);

			Button(nameof(IDeliveryEditView.btnGoToOrder), () => orderTab = true, () => !orderTab);
			Button(nameof(IDeliveryEditView.btnSwitchToDeliveryDataEditOpened), () => orderTab = false, () => orderTab);
			Button(nameof(IDeliveryEditView.btnAdditional), () => front.Navigate(new AdditionalOperationsScreen(front)), () => !orderTab);
			Button(nameof(IDeliveryEditView.btnAdditionalOrder), () => front.Navigate(new AdditionalOperationsScreen(front)), () => orderTab);
			Button(nameof(IDeliveryEditView.btnLockUI), front.Lock, () => !orderTab);
			Button(nameof(IDeliveryEditView.btnLockOrder), front.Lock, () => orderTab);
			Button(nameof(IDeliveryEditView.btnSelectOrderType), () => front.Show(new ChooserScreen(front, new[] { DeliveriesScreen.CourierType, DeliveriesScreen.SelfServiceType },
				type => delivery.OrderType = type)), () => !orderTab);
			Button(nameof(IDeliveryEditView.btnSelectCourier), () => front.Show(DeliveriesScreen.CourierPopup(front, delivery)), () => !orderTab);
			Button(nameof(IDeliveryEditView.btnCustomerAddressSelect), () =>
			{
				var streets = new Screen(front, typeof(IStringSearchStreetPopup));
				streets.List(nameof(IStringSearchStreetPopup.lstItems), () => front.Data.Streets.Select(n => Models.Create<IStringSearchItemModel>(("DisplayName", () => n))), street =>
				{
					streets.Close();
					delivery.Street = street.DisplayName;
				});
				front.Show(streets);
			}, () => !orderTab && delivery.OrderType == DeliveriesScreen.CourierType);

			Twin(nameof(IDeliveryEditView.btnApply), () => Save(true), () => true);
			Twin(nameof(IDeliveryEditView.btnCancel), Exit, () => true);
			Twin(nameof(IDeliveryEditView.btnPrintOrder), Print, () => delivery.Status == DeliveryStatus.NotPrinted && HasDishes);
			Twin(nameof(IDeliveryEditView.btnCookedOrder), () =>
			{
				delivery.Status = DeliveryStatus.Cooked;
				front.Navigate(new DeliveriesScreen(front));
			}, () => delivery.Status == DeliveryStatus.InProcess);
			Twin(nameof(IDeliveryEditView.btnSendDelivery), () =>
			{
				delivery.Status = DeliveryStatus.Sent;
				front.Navigate(new DeliveriesScreen(front));
				front.Show(DeliveriesScreen.CourierPopup(front, delivery));
			}, () => Printed && delivery.OrderType == DeliveriesScreen.CourierType);
			Twin(nameof(IDeliveryEditView.btnClose), () => front.Show(DeliveriesScreen.DateTimePopup(front, () =>
			{
				delivery.Status = DeliveryStatus.Sent;
				front.Navigate(new DeliveriesScreen(front));
			})), () => Printed && delivery.OrderType == DeliveriesScreen.SelfServiceType);
			Twin(nameof(IDeliveryEditView.btnPreliminaryPayment), () => front.Show(new PreliminaryPaymentsScreen(front, order)), () => HasDishes && order.Due > 0);
			Twin(nameof(IDeliveryEditView.btnPrintDeliveryBill), () => PrintBill(front, delivery), () => HasDishes);
		}

		private bool Printed => delivery.Status == DeliveryStatus.InProcess || delivery.Status == DeliveryStatus.Cooked;

		private bool HasDishes => order.Items.Any(i => i.Kind == ItemKind.Product);

		/// <summary>
		/// The bill is printed once freely; printing it again needs a permission.
		/// </summary>
		public static void PrintBill(FrontApp front, DeliveryData delivery)
		{
			if (delivery.BillPrinted)
				front.Show(new PermissionScreen(front, () => front.Log("Delivery bill printed again")));
			delivery.BillPrinted = true;
		}

		/// <summary>
		/// A customer-tab field, bound to the delivery.
		/// </summary>
		private void Field(string name, Func<string> get, Action<string> set)
		{
			var field = Text(name, () => !orderTab);
			field.GetText = get;
			field.OnChanged = value =>
			{
				set(value);
				changed = true;
			};
		}

		/// <summary>
		/// A button of the customer tab and its twin on the order tab.
		/// </summary>
		private void Twin(string name, Action click, Func<bool> allowed)
		{
			Button(name, click, () => !orderTab && allowed());
			Button(name + "Opened", click, () => orderTab && allowed());
		}

		/// <summary>
		/// Saving asks whether to apply the discount of the customer's card, if it has one.
		/// </summary>
		private void Save(bool toList)
		{
			void Saved()
			{
				delivery.Saved = true;
				if (toList)
					Front.Navigate(new DeliveriesScreen(Front));
			}
			var discount = Front.Data.Discounts.FirstOrDefault(d => d.Cards.Contains(delivery.CustomerCard ?? string.Empty));
			if (discount != null && order.Discounts.All(d => d.Name != discount.Name))
				Front.Show(new MessageScreen(Front, $"Применить скидку «{discount.Name}» по карте клиента?", Saved)
					.Answer(nameof(IMessagePopup.btnYes), () => Front.Show(new PermissionScreen(Front, () =>
					{
						order.Discounts.Add(discount);
						Saved();
					})))
					.Answer(nameof(IMessagePopup.btnNo), Saved));
			else
				Saved();
		}

		/// <summary>
		/// Leaving asks whether to keep changes; those not kept are undone, and a new delivery not
	/// kept is dropped.
		/// </summary>
		private void Exit()
		{
			void Leave()
			{
				if (!delivery.Saved)
					Front.State.Orders.Remove(order);
				order.Items.Clear();
				order.Items.AddRange(itemsBefore);
				order.Delivery = deliveryBefore;
				Front.Navigate(new DeliveriesScreen(Front));
			}
			if (changed || !delivery.Saved || !order.Items.SequenceEqual(itemsBefore))
				Front.Show(new MessageScreen(Front, "Сохранить изменения?").Answer(nameof(IMessagePopup.btnYes), () => Save(true)).Answer(nameof(IMessagePopup.btnNo), Leave));
			else
				Leave();
		}

		/// <summary>
		/// Printing sends the dishes to the kitchen; a customer in the black list is warned about.
		/// </summary>
		private void Print()
		{
			foreach (var item in order.Items)
				item.Printed = true;
			delivery.Saved = true;
			delivery.Status = DeliveryStatus.InProcess;
			Front.Navigate(new DeliveriesScreen(Front));
			if (!delivery.InBlackList)
				return;
			var warning = new Screen(Front, typeof(ICustomerInBlackListWarningPopup));
			warning.Text(nameof(ICustomerInBlackListWarningPopup.lblWarningMessage)).GetText = () => $"Клиент «{delivery.CustomerName}» находится в статусе \"высокий риск\".";
			warning.Button(nameof(ICustomerInBlackListWarningPopup.btnOk), warning.Close);
			Front.Show(warning);
		}
	}

	/// <summary>
	/// A delivery on its way or delivered; the buttons of its order tab are the "Closed" twins of
	/// those of its customer tab.
	/// </summary>
	internal sealed class DeliveryClosedScreen : Screen
	{
		private bool orderTab;

		public DeliveryClosedScreen(FrontApp front, OrderData order) : base(front, typeof(IDeliveryOrderClosedView))
		{
			var delivery = order.Delivery;
			Model = Models.Create<IDeliveryOrderClosedModel>(("OrderType", () => Models.Create<IOrderTypeModel>(("Name", () => delivery.OrderType))));
			void Twin(string name, Action click, Func<bool> allowed)
			{
				Button(name, click, () => !orderTab && allowed());
				Button(name + "Closed", click, () => orderTab && allowed());
			}
			Button(nameof(IDeliveryOrderClosedView.btnGoToOrder), () => orderTab = true, () => !orderTab);
			Button(nameof(IDeliveryOrderClosedView.btnSwitchToDeliveryDataEditClosed), () => orderTab = false, () => orderTab);
			Button(nameof(IDeliveryOrderClosedView.btnLockUI), front.Lock, () => !orderTab);
			Button(nameof(IDeliveryOrderClosedView.btnLockOrder), front.Lock, () => orderTab);
			Twin(nameof(IDeliveryOrderClosedView.btnCancel), () => front.Navigate(new DeliveriesScreen(front)), () => true);
			Twin(nameof(IDeliveryOrderClosedView.btnDelivered), () => front.Show(DeliveriesScreen.DateTimePopup(front, () =>
			{
				delivery.Status = DeliveryStatus.Delivered;
				front.Navigate(new DeliveriesScreen(front));
			})), () => delivery.Status == DeliveryStatus.Sent);
			Twin(nameof(IDeliveryOrderClosedView.btnClose), () => DeliveriesScreen.CloseDelivery(front, order), () => delivery.Status == DeliveryStatus.Delivered && !delivery.Closed);
			Twin(nameof(IDeliveryOrderClosedView.btnPrintDeliveryBill), () => DeliveryEditScreen.PrintBill(front, delivery), () => true);
		}
	}
}
