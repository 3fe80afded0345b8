// Part of the stand-in Front, not the host's own code: a new order's table and guest popups, the
// order screen with its rows, and the popups it opens for amounts, splits, modifiers, comments and
// the removal of printed dishes.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Exceptions;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	/// <summary>
	/// Picks tables, one at a time or several in the multiple selection mode, and hands them on;
	/// the reserves' schema picks one.
	/// </summary>
	internal sealed class SectionSchemaPopupScreen : Screen
	{
		private readonly List<int> selected = new List<int>();
		private SectionData section;
		private bool multiple;

		public SectionSchemaPopupScreen(FrontApp front, Action<int[]> chosen, Type viewType = null) : base(front, viewType ?? typeof(ISectionSchemaPopup))
		{
			section = front.Data.Sections[0];
			List(nameof(ISectionSchemaPopup.lstSections), () => front.Data.Sections.Select(s => Models.Create<ISectionModel>(("Name", () => s.Name))), s =>
			{
				section = front.Data.Sections.First(d => d.Name == s.Name);
				selected.Clear();
			});
			Button(nameof(ISectionSchemaPopup.btnMultipleSelectionMode), null).OnChecked = on => multiple = on;
			Button(nameof(ISectionSchemaPopup.btnSelectAllTables), () => selected.AddRange(Tables.Except(selected)), () => multiple);
			List(nameof(ISectionSchemaPopup.lstTables), () => Tables.Select(n => Models.Create<ITableModel>(("Number", () => n))), table =>
			{
				if (!multiple)
				{
					Close();
					chosen(new[] { table.Number });
				}
				else if (!selected.Remove(table.Number))
					selected.Add(table.Number);
			});
			Button(nameof(ISectionSchemaPopup.btnOk), () =>
			{
				Close();
				chosen(selected.ToArray());
			}, () => multiple && selected.Count > 0);
		}

		private IEnumerable<int> Tables => Enumerable.Range(section.TableMin, section.TableMax - section.TableMin + 1);
	}

	/// <summary>
	/// The guest count of a new order: a button for one to eight guests, or any count on the
	/// numpad; an additional order is offered when the table already has one.
	/// </summary>
	internal sealed class CountPopupScreen : Screen
	{
		public CountPopupScreen(FrontApp front, bool tableHasOrder, Action<int> done) : base(front, typeof(ICountPopup))
		{
			for (var count = 1; count <= 8; count++)
			{
				var guests = count;
				Button("btnGuestCount" + count, () => { Close(); done(guests); });
			}
			Button(nameof(ICountPopup.btnMore), () => front.Show(InputScreen.Number(front, typeof(INumpadPopup), nameof(INumpadPopup.numCount), guests =>
			{
				Close();
				done((int)guests);
			})));
			Button(nameof(ICountPopup.btnAdditionalOrder), () => { Close(); done(1); }, () => tableHasOrder);
		}
	}

	/// <summary>
	/// An open order. Modifiers, comments, amount, split and course go to the current dish, the
	/// last one added or clicked; printing and deleting go to the selected rows, or the current
	/// one when none is selected.
	/// </summary>
	internal class OrderEditScreen : CommonScreen
	{
		private const string WholeOrNotMessage = "Распечатать весь заказ или только выделенные блюда?";
		private const int MaxGuests = 10;
		protected const string AllDishesRemovedMessage = "Из заказа удалены все блюда. Удалить заказ?";

		private readonly OrderData order;
		private readonly List<ItemData> selected = new List<ItemData>();
		private ItemData current;
		private bool courses;
		private bool prechequeSeen;

		public OrderEditScreen(FrontApp front, OrderData order, Type viewType = null) : base(front, viewType ?? typeof(IOrderEditView))
		{
			this.order = order;
			current = order.Items.LastOrDefault(i => i.Kind == ItemKind.Product);
			var orderModel = Models.Create<IOrderModel>(("Number", () => order.Number), ("Items", Rows), ("Sum", () => order.Sum));
			Model = Models.Create<IOrderEditModel>(("Sum", () => order.Sum), ("State", ReadState), ("Order", () => orderModel), ("Items", Rows),
				("PrepaysSum", () => order.Prepays.Sum(p => p.Sum)));
			List<IMenuProductModel>(nameof(IOrderEditView.lstProducts), null).OnNamedClick = (group, name) => AddProduct(name);
			List(nameof(IOrderEditView.lstOrderItems), () => order.Items.Select(front.Row), ClickRow).OnSelect = row =>
			{
				var item = front.ItemOf(order, row);
				if (item != null && !selected.Contains(item))
					selected.Add(item);
			};
			List(nameof(IOrderEditView.lstModifiers), AvailableModifiers, ClickModifier);
			Button(nameof(IOrderEditView.btnAmount), () => front.Show(InputScreen.Number(front, typeof(IAmountPopup), nameof(IAmountPopup.numAmount),
				amount => current.Amount = amount)), () => current != null);
			Button(nameof(IOrderEditView.btnCut), () => front.Show(new SplitProductPopupScreen(front, Split)), () => Dish != null);
			Button(nameof(IOrderEditView.btnEditProductComment), () => front.Show(InputScreen.Text(front, typeof(IOrderItemProductCommentEditPopup),
				nameof(IOrderItemProductCommentEditPopup.txtComment), AddComment)), () => Dish != null);
			Button(nameof(IOrderEditView.btnDelete), Delete, () => current != null || selected.Count > 0);
			Button(nameof(IOrderEditView.btnPrint), Print, () => !order.FastCheque && order.HasDishes);
			Button(nameof(IOrderEditView.btnPrecheque), () => order.State = TableServiceState.AwaitingPrecheque,
				() => !order.FastCheque && order.HasDishes && order.State != TableServiceState.AwaitingPrecheque && order.State != TableServiceState.Check);
			Button(nameof(IOrderEditView.btnCancelPrecheque), () => front.Show(new PermissionScreen(front,
				() => order.State = order.Items.Any(i => i.Printed) ? TableServiceState.CookingStarted : TableServiceState.New)),
				() => order.State == TableServiceState.AwaitingPrecheque || order.State == TableServiceState.Check);
			Check(nameof(IOrderEditView.chkToggleCourses)).OnChanged = on => courses = on;
			Button(nameof(IOrderEditView.btnCourseVip), () => SetCourse(1), () => courses);
			for (var number = 2; number <= 4; number++)
			{
				var course = number;
				Button("btnCourse" + course, () => SetCourse(course), () => courses);
			}
			Button(nameof(IOrderEditView.btnAddGuest), () => front.Show(new PermissionScreen(front, () => FrontApp.SetGuests(order, order.Guests + 1))), () => order.Guests < MaxGuests);
			Button(nameof(IOrderEditView.btnGuestCount), () =>
			{
				void Ask() => front.Show(new CountPopupScreen(front, false, guests => FrontApp.SetGuests(order, guests)));
				if (front.User.IsAdmin)
					Ask();
				else
					front.Show(new PermissionScreen(front, Ask));
			});
			Button(nameof(IOrderEditView.btnOrderType), () => front.Show(new ChooserScreen(front, front.Data.OrderTypes, type => order.OrderType = type)));
			Button(nameof(IOrderEditView.btnChangeTimePayServiceTimeLimit), () =>
			{
				var limit = InputScreen.Number(front, typeof(ITimeLimitEditPopup), nameof(ITimeLimitEditPopup.numTime), minutes => order.TimeLimit = (int)minutes);
				limit.Button(nameof(ITimeLimitEditPopup.btnFact), () =>
				{
					limit.Close();
					order.TimeLimit = null;
				});
				front.Show(limit);
			});
			Button(nameof(IOrderEditView.btnSelectAdditionalInactivePriceListDocument), () => front.Show(new PriceListPopupScreen(front, list => ApplyPrices(list, order.Items))),
				() => order.HasDishes);
			Button(nameof(IOrderEditView.btnChangePriceListDocument), () => front.Show(new PriceListPopupScreen(front, list => ApplyPrices(list, new[] { current }))),
				() => current != null);
			Button(nameof(IOrderEditView.btnEditProductOpenPrice), () => front.Show(new OpenPricePopupScreen(front, Dish)), () => Dish != null && front.Data.MenuItem(Dish.Name).OpenPrice);
			foreach (var discounts in new[] { nameof(IOrderEditView.btnDiscounts), nameof(IOrderEditFFView.btnDiscount) })
				Button(discounts, () => front.Show(new DiscountsPopupScreen(front, order)), () => order.HasDishes);
			Button(nameof(IOrderEditView.btnPizzaBuilder), () => front.Show(new CompoundPopupScreen(front, Dish, Attach)), () => Dish != null && front.Data.MenuItem(Dish.Name).Compound);
			Button(nameof(IOrderEditView.btnMove), () =>
			{
				front.Show(new OrderMovePopupScreen(front, this, order, selected.ToList()));
				selected.Clear();
			});
			Button(nameof(IOrderEditView.btnOrderWaiter), () => front.Show(new WaiterSearchPopupScreen(front, order.Waiter, waiter => front.Show(new PermissionScreen(front, () =>
			{
				order.Slot = front.FreeSlot(waiter);
				order.Waiter = waiter;
			})))));
			Button(nameof(IOrderEditView.btnPrepay), () => front.Show(new PrepaysScreen(front, order)), () => order.HasDishes);
			Button(nameof(IOrderEditView.btnCash), () =>
			{
				if (front.RegistersOf(order).Count > 1)
					front.Show(new MultiRegistersScreen(front, order));
				else
				{
					order.InPayment = true;
					front.OpenOrder(order);
				}
			}, () => order.HasDishes);
		}

		/// <summary>
		/// The current row's dish: the row itself, or the dish a modifier or comment belongs to.
		/// </summary>
		private ItemData Dish => current == null ? null : order.Items.Take(order.Items.IndexOf(current) + 1).LastOrDefault(i => i.Kind == ItemKind.Product);

		private List<ItemData> Targets => selected.Count > 0 ? selected.ToList() : new List<ItemData> { current };

		protected object Rows() => order.Items.Select(Front.Row).ToList();

		/// <summary>
		/// A precheque awaits its printing, which is done by the time the state is read again.
		/// </summary>
		private object ReadState()
		{
			var state = order.State;
			if (state == TableServiceState.AwaitingPrecheque && prechequeSeen)
				order.State = TableServiceState.Check;
			prechequeSeen = state == TableServiceState.AwaitingPrecheque;
			return state;
		}

		private void AddProduct(string name)
		{
			var menuItem = Front.Data.MenuItem(name);
			if (menuItem == null)
				return;
			void Add(string size)
			{
				current = new ItemData { Kind = ItemKind.Product, Name = name, Price = menuItem.Price, Size = size, TimePay = menuItem.TimePay };
				order.Items.Add(current);
			}
			// A pizza's size is set in its builder.
			if (menuItem.Sizes.Count > 0 && !menuItem.Compound)
				Front.Show(new ChooserScreen(Front, menuItem.Sizes, Add));
			else
				Add(null);
			// A pizza is added at once and then built; an open-price dish is added at its
			// catalogue price, then asks its price, after its modifier group or its weight.
			var dish = current;
			void AskPrice() => Front.Show(new OpenPricePopupScreen(Front, dish));
			if (menuItem.Compound)
				Front.Show(new CompoundPopupScreen(Front, dish, Attach));
			else if (menuItem.OpenPrice && menuItem.Groups.Count > 0)
				Front.Show(new GroupModifierPopupScreen(Front, Front.Data.ModifierGroups.First(g => g.Name == menuItem.Groups[0]), AddModifier, AskPrice));
			else if (menuItem.OpenPrice && menuItem.Weight)
				Front.Show(InputScreen.Number(Front, typeof(IAmountPopup), nameof(IAmountPopup.numAmount), weight =>
				{
					dish.Amount = weight;
					AskPrice();
				}));
			else if (menuItem.OpenPrice)
				AskPrice();
		}

		private void ClickRow(IOrderItemModel row)
		{
			var item = Front.ItemOf(order, row);
			if (item?.Kind == ItemKind.Comment)
				Front.Show(InputScreen.Text(Front, typeof(IOrderItemProductCommentEditPopup), nameof(IOrderItemProductCommentEditPopup.txtComment), text => item.Name = text));
			else if (item != null)
				current = item;
		}

		private IEnumerable<IAvailableModifierModelBase> AvailableModifiers()
		{
			var menuItem = Dish == null ? null : Front.Data.MenuItem(Dish.Name);
			if (menuItem == null)
				return Enumerable.Empty<IAvailableModifierModelBase>();
			return menuItem.Modifiers.Select(m => Models.Create<IAvailableModifierModelBase>(("Name", () => m)))
				.Concat(menuItem.Groups.Select(g => Models.Create<IOrderAvailableGroupModifierModel>(("Name", () => g))));
		}

		private void ClickModifier(IAvailableModifierModelBase modifier)
		{
			if (modifier is IOrderAvailableGroupModifierModel)
				Front.Show(new GroupModifierPopupScreen(Front, Front.Data.ModifierGroups.First(g => g.Name == modifier.Name), AddModifier));
			else
				AddModifier(modifier.Name);
		}

		/// <summary>
		/// Puts a row after the current dish and the rows that already belong to it.
		/// </summary>
		private void Attach(ItemData item)
		{
			order.Items.Insert(order.Items.IndexOf(order.Block(Dish).Last()) + 1, item);
		}

		private void AddModifier(string name)
		{
			Attach(new ItemData { Kind = ItemKind.Modifier, Name = name, Price = Front.Data.MenuItem(name)?.Price ?? 0m });
		}

		private void AddComment(string text)
		{
			Attach(new ItemData { Kind = ItemKind.Comment, Name = text, Price = 0m });
		}

		/// <summary>
		/// Splits the current dish into equal parts, each a row with its share of the amount.
		/// </summary>
		private void Split(int parts)
		{
			var dish = Dish;
			dish.Amount /= parts;
			for (var part = 1; part < parts; part++)
				order.Items.Insert(order.Items.IndexOf(dish) + 1, new ItemData { Kind = ItemKind.Product, Name = dish.Name, Price = dish.Price, Amount = dish.Amount, Size = dish.Size, Course = dish.Course });
		}

		private void ApplyPrices(PriceListData list, IEnumerable<ItemData> items)
		{
			foreach (var item in items.Where(i => list.Prices.ContainsKey(i.Name)))
				item.Price = list.Prices[item.Name];
		}

		private void SetCourse(int course)
		{
			foreach (var item in Targets)
				item.Course = course;
		}

		private void Print()
		{
			if (selected.Count == 0)
				PrintItems(order.Items);
			else
				Front.Show(new MessageScreen(Front, WholeOrNotMessage)
					.Answer(nameof(IMessagePopup.btnLeft), () => PrintItems(selected.ToList()))
					.Answer(nameof(IMessagePopup.btnMiddle), () => PrintItems(order.Items)));
		}

		private void PrintItems(IEnumerable<ItemData> items)
		{
			foreach (var item in items)
				item.Printed = true;
			selected.Clear();
			order.State = TableServiceState.CookingStarted;
		}

		/// <summary>
		/// Unprinted rows go at once; printed ones ask the removal type first. A dish takes its
		/// modifiers and comments with it.
		/// </summary>
		private void Delete()
		{
			var targets = Targets;
			selected.Clear();
			if (targets.Any(t => t.Printed))
				Front.Show(new RemovalTypePopupScreen(Front, () => Front.StopTimePay(targets, () => Remove(targets, true))));
			else
				Remove(targets, false);
		}

		private void Remove(List<ItemData> targets, bool printed)
		{
			foreach (var row in targets.Where(order.Items.Contains).SelectMany(order.Block).ToList())
				order.Items.Remove(row);
			current = order.Items.LastOrDefault(i => i.Kind == ItemKind.Product);
			if (printed && current == null)
				AllDishesRemoved();
		}

		/// <summary>
		/// Once the last printed dish is removed, Front asks whether to delete the order.
		/// </summary>
		protected virtual void AllDishesRemoved()
		{
			Front.Show(new MessageScreen(Front, AllDishesRemovedMessage)
				.Answer(nameof(IMessagePopup.btnLeft), () =>
				{
					Front.State.Orders.Remove(order);
					Front.ShowPrimaryScreen();
				})
				.Answer(nameof(IMessagePopup.btnRight), null));
		}
	}

	/// <summary>
	/// Splits the current dish into the number of parts on its numpad, two unless set.
	/// </summary>
	internal sealed class SplitProductPopupScreen : Screen
	{
		public SplitProductPopupScreen(FrontApp front, Action<int> split) : base(front, typeof(ISplitProductPopup))
		{
			var number = Numpad(nameof(ISplitProductPopup.numNumber));
			Button(nameof(ISplitProductPopup.rbtIntoTwoUnequalParts), () => number.Value = "2");
			Check(nameof(ISplitProductPopup.chkAmongGuests));
			Button(nameof(ISplitProductPopup.btnOk), () =>
			{
				Close();
				split(number.Number > 1 ? (int)number.Number : 2);
			});
		}
	}

	/// <summary>
	/// Adds the modifiers of a group; when a step follows, as an open price does, the first
	/// modifier closes it and goes on.
	/// </summary>
	internal sealed class GroupModifierPopupScreen : Screen
	{
		public GroupModifierPopupScreen(FrontApp front, ModifierGroupData group, Action<string> add, Action then = null) : base(front, typeof(IGroupModifierPopup))
		{
			var modifiers = group.Modifiers.Select(m => Models.Create<IGroupModifierItemModel>(("Name", () => m))).ToList();
			Model = Models.Create<IGroupModifierModel>(("Modifiers", () => modifiers));
			List(nameof(IGroupModifierPopup.lstModifiers), () => modifiers, m =>
			{
				add(m.Name);
				if (then == null)
					return;
				Close();
				then();
			});
			Button(nameof(IGroupModifierPopup.btnOk), Close);
		}
	}

	/// <summary>
	/// Asks why printed dishes are removed and a comment, typed here or on the keyboard popup;
	/// a removal with write-off then asks the write-off type.
	/// </summary>
	internal sealed class RemovalTypePopupScreen : Screen
	{
		private const string WithWriteoff = "Со списанием";

		public RemovalTypePopupScreen(FrontApp front, Action remove) : base(front, typeof(IChooseRemovalTypePopup))
		{
			string type = null;
			List(nameof(IChooseRemovalTypePopup.lstRemovalTypes), () => front.Data.RemovalTypes.Select(t => Models.Create<IRemovalTypeModel>(("Name", () => t))), t => type = t.Name);
			var keyboard = Check(nameof(IChooseRemovalTypePopup.chkKeyboard));
			KeyboardButton(nameof(IChooseRemovalTypePopup.btnComment), keyboard, Text(nameof(IChooseRemovalTypePopup.txtComment)));
			Button(nameof(IChooseRemovalTypePopup.btnOk), () =>
			{
				Close();
				if (type == WithWriteoff)
					front.Show(new WriteoffTypePopupScreen(front, remove));
				else
					remove();
			}, () => type != null);
		}
	}

	internal sealed class WriteoffTypePopupScreen : Screen
	{
		public WriteoffTypePopupScreen(FrontApp front, Action remove) : base(front, typeof(IChooseWriteoffTypePopup))
		{
			List(nameof(IChooseWriteoffTypePopup.lstWriteoffTypes), () => front.Data.WriteoffTypes.Select(t => Models.Create<IWriteoffTypeModel>(("Name", () => t))));
			Button(nameof(IChooseWriteoffTypePopup.btnOk), () =>
			{
				Close();
				remove();
			});
		}
	}

	/// <summary>
	/// The price and comment of an open-price dish; the comment is typed here or on the keyboard
	/// popup.
	/// </summary>
	internal sealed class OpenPricePopupScreen : Screen
	{
		public OpenPricePopupScreen(FrontApp front, ItemData dish) : base(front, typeof(IOpenPriceEditPopup))
		{
			var price = Numpad(nameof(IOpenPriceEditPopup.numPrice));
			var keyboard = Check(nameof(IOpenPriceEditPopup.chkKeyboard));
			var comment = Text(nameof(IOpenPriceEditPopup.txtComment));
			KeyboardButton(nameof(IOpenPriceEditPopup.btnComment), keyboard, comment);
			Button(nameof(IOpenPriceEditPopup.btnDelete), () =>
			{
				dish.Comment = null;
				comment.Text = string.Empty;
			});
			Button(nameof(IOpenPriceEditPopup.btnOk), () =>
			{
				Close();
				if (!string.IsNullOrEmpty(price.Value))
					dish.Price = price.Number;
				if (!string.IsNullOrEmpty(comment.Text))
					dish.Comment = comment.Text;
			});
			Button(nameof(IOpenPriceEditPopup.btnCancel), Close);
		}
	}

	/// <summary>
	/// Picks a price list; OK applies it once a user with the right allows it.
	/// </summary>
	internal sealed class PriceListPopupScreen : Screen
	{
		public PriceListPopupScreen(FrontApp front, Action<PriceListData> apply) : base(front, typeof(IPriceListDocumentChooserPopup))
		{
			PriceListData chosen = null;
			List(nameof(IPriceListDocumentChooserPopup.lstItems), () => front.Data.PriceLists.Select(l => Models.Create<IPriceListDocumentModel>(("Name", () => l.Name))),
				item => chosen = front.Data.PriceLists.First(l => l.Name == item.Name));
			Button(nameof(IPriceListDocumentChooserPopup.btnOk), () =>
			{
				Close();
				front.Show(new PermissionScreen(front, () => apply(chosen)));
			}, () => chosen != null);
		}
	}

	/// <summary>
	/// Turns the order's discounts and increases on and off; a flyer asks its count, and a
	/// discount card swiped here applies its discount. A delivery gets another guest here.
	/// </summary>
	internal sealed class DiscountsPopupScreen : Screen
	{
		private readonly OrderData order;

		public DiscountsPopupScreen(FrontApp front, OrderData order) : base(front, typeof(IDiscountsPopup))
		{
			this.order = order;
			List(nameof(IDiscountsPopup.lstAvailableItems), () => front.Data.Discounts.Select(d => Models.Create<IDiscountItemModel>(("Name", () => d.Name))), item =>
			{
				var discount = front.Data.Discounts.First(d => d.Name == item.Name);
				if (order.Discounts.RemoveAll(d => d.Name == discount.Name) > 0)
					return;
				if (discount.Flyer)
					front.Show(new CountPopupScreen(front, false, count =>
					{
						order.Flyers = count;
						order.Discounts.Add(discount);
					}));
				else
					order.Discounts.Add(discount);
			});
			Button(nameof(IDiscountsPopup.btnAddDeliveryGuest), () => FrontApp.SetGuests(order, order.Guests + 1), () => order.Delivery != null);
			Button(nameof(IDiscountsPopup.btnOK), Close);
		}

		public override void OnCard(string card)
		{
			var discount = Front.Data.CardDiscount(card);
			if (discount != null && order.Discounts.All(d => d.Name != discount.Name))
				order.Discounts.Add(discount);
		}
	}

	/// <summary>
	/// Builds a pizza: split into halves, the second replaced by another pizza, and common
	/// modifiers picked by their group's name and their own.
	/// </summary>
	internal sealed class CompoundPopupScreen : Screen
	{
		public CompoundPopupScreen(FrontApp front, ItemData pizza, Action<ItemData> attach) : base(front, typeof(ICompoundOrderItemEditPopup))
		{
			ItemData second = null;
			Button(nameof(ICompoundOrderItemEditPopup.btnSplit), () =>
			{
				attach(new ItemData { Kind = ItemKind.Component, Name = "1/2 " + pizza.Name, Price = 0m });
				attach(second = new ItemData { Kind = ItemKind.Component, Name = "1/2 " + pizza.Name, Price = 0m });
			}, () => second == null);
			var replacements = new ListControl<IMenuProductModel>(this, nameof(ICompoundItemComponentControl.ReplacementProducts), null, null)
			{
				OnNamedClick = (kind, name) => second.Name = "1/2 " + name
			};
			Add(nameof(ICompoundOrderItemEditPopup.ctlCompoundItemComponentSecond), Models.Create<ICompoundItemComponentControl>((nameof(ICompoundItemComponentControl.ReplacementProducts), () => replacements)));
			List<ICommonModifierItemModel>(nameof(ICompoundOrderItemEditPopup.lstCommonModifiers), null).OnNamedClick = (group, modifier) =>
			{
				var menuItem = front.Data.ModifierGroups.Any(g => g.Name == group && g.Modifiers.Contains(modifier)) ? front.Data.MenuItem(modifier) : null;
				if (menuItem == null)
					throw new UnexpectedBehaviorException("Item not found");
				attach(new ItemData { Kind = ItemKind.Modifier, Name = modifier, Price = menuItem.Price });
			};
			Button(nameof(ICompoundOrderItemEditPopup.btnOk), Close);
		}
	}
}
