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
		/// A delivery that is being prepared opens on the edit view, one further on the closed view.
		/// </summary>
		public static void Open(FrontApp front, OrderData order)
		{
			var status = order.Delivery.Status;
			var editable = !order.Delivery.Closed && (status == DeliveryStatus.NotPrinted || status == DeliveryStatus.InProcess || status == DeliveryStatus.Cooked);
			front.Navigate(editable ? new DeliveryEditScreen(front, order) : (Screen)new DeliveryClosedScreen(front, order));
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
					Phones = customer?.Phones.ToList() ?? new List<string>(),
					CustomerCard = customer?.Card,
					CustomerEmail = customer?.Email,
					CustomerComments = customer?.Comment,
					CustomerAddresses = customer?.Addresses.ToList() ?? new List<string>()
				};
				Front.Navigate(new DeliveryEditScreen(Front, order));
			}
			Front.Show(new CustomerSearchPopupScreen(Front, Start, () => Start(null)));
		}
	}

	/// <summary>
	/// What the two delivery views share: the customer tab's fields with their keyboard buttons,
	/// the popups for the address, phones, additional information, problem and black list, and
	/// the delivery's steps. Each button of the customer tab has a twin on the order tab, named
	/// with the view's suffix.
	/// </summary>
	internal sealed class DeliveryForm
	{
		private readonly Screen screen;
		private readonly FrontApp front;
		private readonly OrderData order;
		private readonly string suffix;
		private readonly Func<bool> dataTab;

		public DeliveryForm(Screen screen, OrderData order, string suffix, Func<bool> dataTab)
		{
			this.screen = screen;
			this.order = order;
			this.suffix = suffix;
			this.dataTab = dataTab;
			front = screen.Front;
		}

		public Action Changed { get; set; } = () => { };

		private DeliveryData Delivery => order.Delivery;

		public bool Courier => Delivery.OrderType == DeliveriesScreen.CourierType;

		/// <summary>
		/// What printing, sending and closing need: the customer's name and phone, the address of
		/// a courier delivery, and dishes.
		/// </summary>
		public bool Ready => !string.IsNullOrEmpty(Delivery.CustomerName) && Delivery.Phones.Count > 0 && order.HasDishes
			&& (!Courier || !string.IsNullOrEmpty(Delivery.Street) && !string.IsNullOrEmpty(Delivery.House));

		/// <summary>
		/// A button on the customer tab and its twin on the order tab.
		/// </summary>
		public void Twin(string name, Action click, Func<bool> allowed, string twin = null)
		{
			screen.Button(name, click, () => dataTab() && allowed());
			screen.Button(twin ?? name + suffix, click, () => !dataTab() && allowed());
		}

		/// <summary>
		/// The customer tab: the customer's fields while the customer may be edited, the address
		/// of a courier delivery as well, and the order's comment always.
		/// </summary>
		public void CustomerTab(Func<bool> editable, bool typeEditable)
		{
			bool Customer() => dataTab() && editable();
			bool Address() => Customer() && Courier;
			var keyboard = screen.Check(nameof(IDeliveryEditView.chkKeyboard), dataTab);
			void Field(string name, Func<bool> active, Func<string> get, Action<string> set)
			{
				var field = screen.Text("txt" + name, get, value =>
				{
					set(value);
					Changed();
				}, active);
				screen.KeyboardButton("btn" + name, keyboard, field, active);
			}
			Field("CustomerName", Customer, () => Delivery.CustomerName, v => Delivery.CustomerName = v);
			Field("CustomerSurname", Customer, () => Delivery.CustomerSurname, v => Delivery.CustomerSurname = v);
			Field("CustomerCardNumber", Customer, () => Delivery.CustomerCard, v => Delivery.CustomerCard = v);
			Field("CustomerComments", Customer, () => Delivery.CustomerComments, v => Delivery.CustomerComments = v);
			Field("House", Address, () => Delivery.House, v => Delivery.House = v);
			Field("Flat", Address, () => Delivery.Flat, v => Delivery.Flat = v);
			Field("Entrance", Address, () => Delivery.Entrance, v => Delivery.Entrance = v);
			Field("Building", Address, () => Delivery.Building, v => Delivery.Building = v);
			Field("Floor", Address, () => Delivery.Floor, v => Delivery.Floor = v);
			Field("Doorphone", Address, () => Delivery.Doorphone, v => Delivery.Doorphone = v);
			Field("AddressComments", Address, () => Delivery.AddressComments, v => Delivery.AddressComments = v);
			Field("Comments", dataTab, () => Delivery.Comments, v => Delivery.Comments = v);

			// One phone is typed in its field; the phone keyboard adds one, and several are kept
			// in the phones list.
			screen.Text(nameof(IDeliveryEditView.txtCustomerPhone), () => Delivery.Phones.FirstOrDefault(), value =>
			{
				Delivery.Phones = new List<string> { value };
				Changed();
			}, () => Customer() && Delivery.Phones.Count <= 1);
			screen.Button(nameof(IDeliveryEditView.btnCustomerPhone), () => front.Show(PhonePopup(number =>
			{
				Delivery.Phones.Add(number);
				Changed();
			})), Customer);
			screen.Button(nameof(IDeliveryEditView.btnCustomerPhoneSelect), () => front.Show(PhonesPopup()), Customer);
			screen.Button(nameof(IDeliveryEditView.btnCustomerAdditionalInfo), () => front.Show(CustomerScreens.AdditionalInfoPopup(front, () => Delivery.CustomerEmail, v =>
			{
				Delivery.CustomerEmail = v;
				Changed();
			})), Customer);
			screen.Button(nameof(IDeliveryEditView.btnSelectTime), null, Customer);
			screen.Button(nameof(IDeliveryEditView.btnSelectAdvertisement), null, Customer);
			screen.Button(nameof(IDeliveryEditView.btnSelectRegion), null, Address);
			screen.Button(nameof(IDeliveryEditView.btnSelectOrderType), () => front.Show(new ChooserScreen(front, new[] { DeliveriesScreen.CourierType, DeliveriesScreen.SelfServiceType },
				type => Delivery.OrderType = type)), () => Customer() && typeEditable);
			screen.Button(nameof(IDeliveryEditView.btnCustomerAddressSelect), SelectAddress, Address);
			screen.Button(nameof(IDeliveryEditView.btnBlackListInfo), () => front.Show(BlackListPopup()), dataTab);
		}

		/// <summary>
		/// The delivery's steps shared by both views.
		/// </summary>
		public void Steps(Func<bool> cancel, Func<bool> problem, Func<bool> bill)
		{
			Twin(nameof(IDeliveryEditView.btnCancelOrder), Cancel, cancel);
			Twin(nameof(IDeliveryEditView.btnProblem), () => front.Show(ProblemPopup()), problem);
			Twin(nameof(IDeliveryEditView.btnPrintDeliveryBill), PrintBill, bill);
			var billButtons = new[] { nameof(IDeliveryEditView.btnPrintDeliveryBill), nameof(IDeliveryEditView.btnPrintDeliveryBill) + suffix };
			foreach (var name in billButtons)
				((Button)screen.Find(name)).GetText = () => Delivery.BillPrinted ? "КОПИЯ НАКЛАДНОЙ" : "НАКЛАДНАЯ";
		}

		/// <summary>
		/// The bill is printed once freely; printing it again needs a permission.
		/// </summary>
		private void PrintBill()
		{
			if (Delivery.BillPrinted)
				front.Show(new PermissionScreen(front, () => front.Log($"Bill of delivery {order.Number} printed again")));
			Delivery.BillPrinted = true;
		}

		/// <summary>
		/// Cancelling asks a confirmation and its cause, and for printed dishes the removal type;
		/// the prepayments and payments are returned.
		/// </summary>
		public void Cancel()
		{
			var message = $"Подтвердите удаление доставки № {order.Number}.";
			if (Delivery.Status != DeliveryStatus.NotPrinted)
				message += " В процессе удаления заказа будет выполнен возврат оплаты и автоматически удалены все предоплаты.";
			front.Show(new MessageScreen(front, message, () => front.Show(CancelCausePopup())));
		}

		public Screen CancelCausePopup()
		{
			var popup = new Screen(front, typeof(IChooseCancelCauseTypePopup));
			string cause = null;
			popup.List(nameof(IChooseCancelCauseTypePopup.lstRemovalTypes), () => front.Data.CancelCauses.Select(c => Models.Create<IRemovalTypeModel>(("Name", () => c))), c => cause = c.Name);
			var comment = popup.Text(nameof(IChooseCancelCauseTypePopup.txtComment));
			popup.Button(nameof(IChooseCancelCauseTypePopup.btnComment), null);
			popup.Button(nameof(IChooseCancelCauseTypePopup.btnOk), () =>
			{
				popup.Close();
				void Cancelled()
				{
					Delivery.CancelCause = cause + (string.IsNullOrEmpty(comment.Text) ? string.Empty : ": " + comment.Text);
					Delivery.Cancelled = true;
					order.Prepays.Clear();
					order.Payments.Clear();
					front.Navigate(new DeliveriesScreen(front));
				}
				if (order.Items.Any(i => i.Printed))
					front.Show(new RemovalTypePopupScreen(front, Cancelled));
				else
					Cancelled();
			}, () => cause != null);
			return popup;
		}

		/// <summary>
		/// A customer with saved addresses is offered them first; a street is found by part of its
		/// name or made new, with its city.
		/// </summary>
		private void SelectAddress()
		{
			if (Delivery.CustomerAddresses.Count == 0)
			{
				front.Show(StreetsPopup());
				return;
			}
			var addresses = new Screen(front, typeof(IStringSearchCustomerAddressPopup));
			addresses.Button(nameof(IStringSearchCustomerAddressPopup.btnCreateNew), () =>
			{
				addresses.Close();
				front.Show(StreetsPopup());
			}).GetText = () => "Новый адрес";
			front.Show(addresses);
		}

		private Screen StreetsPopup()
		{
			var streets = new Screen(front, typeof(IStringSearchStreetPopup));
			void Chosen(string street)
			{
				streets.Close();
				Delivery.Street = street;
				if (!Delivery.CustomerAddresses.Contains(street))
					Delivery.CustomerAddresses.Add(street);
				Changed();
			}
			var search = streets.Text(nameof(IStringSearchStreetPopup.txtSearchString));
			streets.List(nameof(IStringSearchStreetPopup.lstItems), () => front.State.Streets.Where(n => n.IndexOf(search.Text, StringComparison.OrdinalIgnoreCase) >= 0)
				.Select(n => Models.Create<IStringSearchItemModel>(("DisplayName", () => n))), street => Chosen(street.DisplayName));
			streets.Button(nameof(IStringSearchStreetPopup.btnCreateNew), () =>
			{
				var edit = new Screen(front, typeof(IStreetEditPopup));
				var keyboard = edit.Check(nameof(IStreetEditPopup.chkKeyboard));
				var name = edit.Text(nameof(IStreetEditPopup.txtStreetName));
				edit.KeyboardButton(nameof(IStreetEditPopup.btnStreetName), keyboard, name);
				edit.Button(nameof(IStreetEditPopup.btnStreetCity), () =>
				{
					var cities = new Screen(front, typeof(IStringSearchCityPopup));
					cities.List(nameof(IStringSearchCityPopup.lstItems), () => front.Data.Cities.Select(c => Models.Create<IStringSearchItemModel>(("DisplayName", () => c))), _ => cities.Close());
					front.Show(cities);
				});
				edit.Button(nameof(IStreetEditPopup.btnOk), () =>
				{
					edit.Close();
					front.State.Streets.Add(name.Text);
					Chosen(name.Text);
				}, () => !string.IsNullOrEmpty(name.Text));
				front.Show(edit);
			});
			return streets;
		}

		private Screen PhonePopup(Action<string> done)
		{
			var popup = new Screen(front, typeof(IPhoneKeyboardPopup));
			string number = null;
			popup.Model = Models.Create<IPhoneKeyboardModel>().OnSet(nameof(IPhoneKeyboardModel.Phone), value => number = (string)value);
			popup.Button(nameof(IPhoneKeyboardPopup.btnOk), () =>
			{
				popup.Close();
				done(number);
			});
			return popup;
		}

		private Screen PhonesPopup()
		{
			var popup = new Screen(front, typeof(IStringListEditPopup));
			var models = new Dictionary<IStringListItemModel, int>();
			var phones = popup.List(nameof(IStringListEditPopup.lstItems), () =>
			{
				models.Clear();
				return Delivery.Phones.Select((p, i) =>
				{
					var model = Models.Create<IStringListItemModel>(("Value", () => p));
					models[model] = i;
					return model;
				}).ToList();
			});
			phones.OnEdit = item => front.Show(PhonePopup(number =>
			{
				Delivery.Phones[models[item]] = number;
				Changed();
			}));
			popup.Button(nameof(IStringListEditPopup.btnAdd), () => front.Show(PhonePopup(number =>
			{
				Delivery.Phones.Add(number);
				Changed();
			})));
			popup.Button(nameof(IStringListEditPopup.btnClose), popup.Close);
			return popup;
		}

		/// <summary>
		/// A problem is marked on a delivery until it is closed.
		/// </summary>
		private Screen ProblemPopup()
		{
			return MarkPopup(typeof(IDeliveryProblemPopup), nameof(IDeliveryProblemPopup.chkProblem), () => (Delivery.Problem, Delivery.ProblemComment), (on, comment) =>
			{
				Delivery.Problem = on;
				Delivery.ProblemComment = comment;
			}, nameof(IDeliveryProblemPopup.btnCancel));
		}

		/// <summary>
		/// The customer's high-risk mark, kept until the delivery is closed.
		/// </summary>
		private Screen BlackListPopup()
		{
			return MarkPopup(typeof(ICustomerBlackListInfoEditPopup), nameof(ICustomerBlackListInfoEditPopup.chkInBlackList), () => (Delivery.InBlackList, Delivery.BlackListComment), (on, comment) =>
			{
				Delivery.InBlackList = on;
				Delivery.BlackListComment = comment;
			}, null);
		}

		/// <summary>
		/// A mark with its comment, shown as it is and kept by OK while the delivery is open.
		/// </summary>
		private Screen MarkPopup(Type viewType, string checkName, Func<(bool On, string Comment)> get, Action<bool, string> set, string cancelName)
		{
			var popup = new Screen(front, viewType);
			bool Open() => !Delivery.Closed;
			var (on, comment) = get();
			var check = popup.Check(checkName, Open);
			check.GetChecked = () => on;
			check.OnChanged = value => on = value;
			popup.Text(nameof(IDeliveryProblemPopup.txtComment), () => comment, value => comment = value, Open);
			popup.Button(nameof(IDeliveryProblemPopup.btnOk), () =>
			{
				popup.Close();
				if (!Open())
					return;
				set(on, comment);
				Changed();
			});
			if (cancelName != null)
				popup.Button(cancelName, popup.Close);
			return popup;
		}

		/// <summary>
		/// Closing asks the payment of what is not paid yet, else the closing time.
		/// </summary>
		public void Close()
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

		public static Screen DateTimePopup(FrontApp front, Action ok) => new ClosingPopupScreen(front, typeof(IDateTimePopup), nameof(IDateTimePopup.btnOk), ok);

		/// <summary>
		/// The users that deliver, found by part of the name.
		/// </summary>
		public Screen CourierPopup()
		{
			var popup = new Screen(front, typeof(IStringSearchCourierPopup));
			var search = popup.Text(nameof(IStringSearchCourierPopup.txtSearchString));
			popup.List(nameof(IStringSearchCourierPopup.lstItems), () => front.Data.Users.Where(u => u.Name.Contains(search.Text))
				.Select(u => Models.Create<IStringSearchItemModel>(("DisplayName", () => u.Name))), courier =>
				{
					popup.Close();
					Delivery.Courier = courier.DisplayName;
				});
			popup.Button(nameof(IStringSearchCourierPopup.btnCancel), popup.Close);
			return popup;
		}
	}

	/// <summary>
	/// A delivery being prepared: the customer tab and the order tab, whose controls are active
	/// only while it is shown. A courier delivery is sent; one picked up is handed out by its
	/// close button, and both are then closed from the closed view.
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
		private readonly DeliveryForm form;
		private readonly List<ItemData> itemsBefore;
		private readonly List<DiscountData> discountsBefore;
		private readonly DeliveryData deliveryBefore;
		private CustomerData customer;
		private bool orderTab;
		private bool changed;

		public DeliveryEditScreen(FrontApp front, OrderData order) : base(front, order, typeof(IDeliveryEditView))
		{
			this.order = order;
			itemsBefore = order.Items.ToList();
			discountsBefore = order.Discounts.ToList();
			deliveryBefore = FrontData.Copy(order.Delivery);
			customer = front.State.Customers.FirstOrDefault(c => c.Name == Delivery.CustomerName && c.Surname == Delivery.CustomerSurname);
			foreach (var control in OrderTabControls.Select(Find))
			{
				var active = control.Active;
				control.Active = () => orderTab && active();
			}
			var orderModel = Models.Create<IOrderModel>(("Number", () => order.Number), ("Items", Rows), ("Sum", () => order.Sum));
			Model = Models.Create<IDeliveryEditModel>(("DateTime", () => Delivery.DateTime), ("Order", () => orderModel),
				("Delivery", () => Models.Create<IDeliveryModel>(("Status", () => Delivery.Status))),
				("OrderType", () => Models.Create<IOrderTypeModel>(("Name", () => Delivery.OrderType))));

			form = new DeliveryForm(this, order, "Opened", () => !orderTab) { Changed = () => changed = true };
			form.CustomerTab(() => true, true);
			form.Twin(nameof(IDeliveryEditView.btnGoToOrder), () => orderTab = true, () => true);
			form.Twin(nameof(IDeliveryEditView.btnSwitchToDeliveryDataEdit), () => orderTab = false, () => true);
			form.Twin(nameof(IDeliveryEditView.btnAdditional), () => front.Navigate(new AdditionalOperationsScreen(front)), () => true, nameof(IDeliveryEditView.btnAdditionalOrder));
			form.Twin(nameof(IDeliveryEditView.btnLockUI), front.Lock, () => true, nameof(IDeliveryEditView.btnLockOrder));
			form.Twin(nameof(IDeliveryEditView.btnSelectCourier), () => front.Show(form.CourierPopup()), () => form.Courier);
			form.Steps(() => Delivery.Saved, () => true, () => order.HasDishes);
			form.Twin(nameof(IDeliveryEditView.btnUnconfirm), () => Step(DeliveryStatus.NotApproved), () => Delivery.Saved, nameof(IDeliveryEditView.btnNotApprovedOpened));
			form.Twin(nameof(IDeliveryEditView.btnApply), () => Save(true), () => Edited);
			form.Twin(nameof(IDeliveryEditView.btnCancel), Exit, () => true);
			form.Twin(nameof(IDeliveryEditView.btnGoBack), Exit, () => true);
			form.Twin(nameof(IDeliveryEditView.btnPrintOrder), Print, () => Delivery.Status == DeliveryStatus.NotPrinted && form.Ready);
			form.Twin(nameof(IDeliveryEditView.btnCookedOrder), () => Step(DeliveryStatus.Cooked), () => Delivery.Status == DeliveryStatus.InProcess);
			form.Twin(nameof(IDeliveryEditView.btnSendDelivery), () =>
			{
				foreach (var item in order.Items)
					item.Printed = true;
				Step(DeliveryStatus.Sent);
				front.Show(form.CourierPopup());
			}, () => form.Courier && form.Ready);
			form.Twin(nameof(IDeliveryEditView.btnDelivered), null, () => false);
			form.Twin(nameof(IDeliveryEditView.btnClose), () => front.Show(DeliveryForm.DateTimePopup(front, () => Step(DeliveryStatus.Sent))), () => !form.Courier && form.Ready);
			form.Twin(nameof(IDeliveryEditView.btnPreliminaryPayment), () => front.Show(new PreliminaryPaymentsScreen(front, order)), () => order.HasDishes && order.Due > 0);
		}

		private DeliveryData Delivery => order.Delivery;

		private bool Edited => changed || !Delivery.Saved || !order.Items.SequenceEqual(itemsBefore) || !order.Discounts.SequenceEqual(discountsBefore);

		private void Step(DeliveryStatus status)
		{
			Delivery.Saved = true;
			Delivery.Status = status;
			Front.Navigate(new DeliveriesScreen(Front));
		}

		/// <summary>
		/// For a delivery, deleting its last printed dish asks whether to cancel it.
		/// </summary>
		protected override void AllDishesRemoved()
		{
			Front.Show(new MessageScreen(Front, AllDishesRemovedMessage)
				.Answer(nameof(IMessagePopup.btnYes), () => Front.Show(form.CancelCausePopup()))
				.Answer(nameof(IMessagePopup.btnNo), null));
		}

		/// <summary>
		/// Saving asks whether to apply the discount of the customer's card, if it has one, and
		/// keeps the customer's card: a new one for a customer typed in.
		/// </summary>
		private void Save(bool toList)
		{
			void Saved()
			{
				Delivery.Saved = true;
				if (!string.IsNullOrEmpty(Delivery.CustomerName))
				{
					if (customer == null)
						Front.State.Customers.Add(customer = new CustomerData());
					customer.Name = Delivery.CustomerName;
					customer.Surname = Delivery.CustomerSurname;
					customer.Phones = Delivery.Phones.ToList();
					customer.Card = Delivery.CustomerCard;
					customer.Email = Delivery.CustomerEmail;
					customer.Comment = Delivery.CustomerComments;
					customer.Addresses = Delivery.CustomerAddresses.ToList();
				}
				if (toList)
					Front.Navigate(new DeliveriesScreen(Front));
			}
			var discount = Front.Data.CardDiscount(Delivery.CustomerCard ?? string.Empty);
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
		/// kept is dropped. A printed bill stays printed.
		/// </summary>
		private void Exit()
		{
			void Leave()
			{
				if (!Delivery.Saved)
					Front.State.Orders.Remove(order);
				order.Items.Clear();
				order.Items.AddRange(itemsBefore);
				order.Discounts = discountsBefore;
				deliveryBefore.BillPrinted = Delivery.BillPrinted;
				order.Delivery = deliveryBefore;
				Front.Navigate(new DeliveriesScreen(Front));
			}
			if (Edited)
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
			Step(DeliveryStatus.InProcess);
			if (!Delivery.InBlackList)
				return;
			var warning = new Screen(Front, typeof(ICustomerInBlackListWarningPopup));
			warning.Text(nameof(ICustomerInBlackListWarningPopup.lblWarningMessage)).GetText = () => $"Клиент «{Delivery.CustomerName}» находится в статусе \"высокий риск\".";
			warning.Button(nameof(ICustomerInBlackListWarningPopup.btnOk), warning.Close);
			Front.Show(warning);
		}
	}

	/// <summary>
	/// A delivery not approved, on its way, delivered or closed; the buttons of its order tab are
	/// the "Closed" twins of those of its customer tab. Which are active follows its status: a
	/// delivered one opens on the order tab, where it is closed, and a closed one has its payment
	/// returned there.
	/// </summary>
	internal sealed class DeliveryClosedScreen : Screen
	{
		private bool orderTab;

		public DeliveryClosedScreen(FrontApp front, OrderData order) : base(front, typeof(IDeliveryOrderClosedView))
		{
			var delivery = order.Delivery;
			bool Is(DeliveryStatus status) => !delivery.Closed && delivery.Status == status;
			orderTab = Is(DeliveryStatus.Delivered);
			Model = Models.Create<IDeliveryOrderClosedModel>(("OrderType", () => Models.Create<IOrderTypeModel>(("Name", () => order.Delivery.OrderType))));
			var form = new DeliveryForm(this, order, "Closed", () => !orderTab);
			form.CustomerTab(() => Is(DeliveryStatus.ToConfirm), false);
			void Step(DeliveryStatus status)
			{
				delivery.Status = status;
				front.Navigate(new DeliveriesScreen(front));
			}
			bool Running() => !delivery.Closed && !Is(DeliveryStatus.Delivered);
			form.Twin(nameof(IDeliveryOrderClosedView.btnGoToOrder), () => orderTab = true, () => !Is(DeliveryStatus.Delivered));
			form.Twin(nameof(IDeliveryOrderClosedView.btnSwitchToDeliveryDataEdit), () => orderTab = false, () => true);
			form.Twin(nameof(IDeliveryOrderClosedView.btnLockUI), front.Lock, () => true, nameof(IDeliveryOrderClosedView.btnLockOrder));
			form.Steps(Running, () => true, Running);
			form.Twin(nameof(IDeliveryOrderClosedView.btnUnconfirm), null, () => false, nameof(IDeliveryOrderClosedView.btnNotApprovedClosed));
			form.Twin(nameof(IDeliveryOrderClosedView.btnPrintOrder), null, () => false);
			form.Twin(nameof(IDeliveryOrderClosedView.btnSendDelivery), () =>
			{
				Step(DeliveryStatus.Sent);
				front.Show(form.CourierPopup());
			}, () => Is(DeliveryStatus.ToConfirm) || Is(DeliveryStatus.Cooked) && form.Courier);
			form.Twin(nameof(IDeliveryOrderClosedView.btnDelivered), () => front.Show(DeliveryForm.DateTimePopup(front, () => Step(DeliveryStatus.Delivered))),
				() => Is(DeliveryStatus.NotApproved) || Is(DeliveryStatus.Sent));
			form.Twin(nameof(IDeliveryOrderClosedView.btnNotDelivered), null, () => Is(DeliveryStatus.Cooked));
			form.Twin(nameof(IDeliveryOrderClosedView.btnClose), form.Close, () => Is(DeliveryStatus.NotApproved) || Is(DeliveryStatus.Cooked) || Is(DeliveryStatus.Delivered) && orderTab);
			form.Twin(nameof(IDeliveryOrderClosedView.btnNotClosed), null, () => Is(DeliveryStatus.Sent) && form.Courier);
			form.Twin(nameof(IDeliveryOrderClosedView.btnGoBack), () => front.Navigate(new DeliveriesScreen(front)), () => true);
			form.Twin(nameof(IDeliveryOrderClosedView.btnPreliminaryPayment), null, () => false);
			form.Twin(nameof(IDeliveryOrderClosedView.btnApply), null, () => false);
			form.Twin(nameof(IDeliveryOrderClosedView.btnCancel), () => front.Navigate(new DeliveriesScreen(front)), () => true);
			Button(nameof(IDeliveryOrderClosedView.btnPrintCashMemo), null, () => orderTab && !Is(DeliveryStatus.Delivered));
			Button(nameof(IDeliveryOrderClosedView.btnPartialStorno), () => front.Show(new MessageScreen(front, $"Доставка № {order.Number} будет возвращена. Хотите вернуть оплату?",
				() => front.Show(new PermissionScreen(front, () =>
				{
					// The payment goes back and the delivery is prepared again.
					order.Closed = false;
					order.Payments.Clear();
					delivery.Closed = false;
					delivery.Status = DeliveryStatus.InProcess;
					front.Navigate(new DeliveryEditScreen(front, order));
				})))), () => orderTab && !Is(DeliveryStatus.Delivered));
		}
	}
}
