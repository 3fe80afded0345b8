// Part of the stand-in Front, not the host's own code: the restaurant's baseline data, read from the
// data file front-data.json, and the state that Front keeps in its EntitiesStorage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using Brarovo.Front.Automation.Interfaces.Data;

namespace Brarovo.Front.StandIn
{
	public sealed class FrontData
	{
		private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, WriteIndented = true, Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) };

		public static readonly FrontData Baseline = Read<FrontData>(typeof(FrontData).Assembly.GetManifestResourceStream("front-data.json"));

		public List<UserData> Users { get; set; }
		public List<string> CashRegisters { get; set; }
		public List<SectionData> Sections { get; set; }
		public List<MenuItemData> Menu { get; set; }
		public List<ModifierGroupData> ModifierGroups { get; set; }
		public List<PaymentTypeData> PaymentTypes { get; set; }
		public List<string> RemovalTypes { get; set; }
		public List<string> WriteoffTypes { get; set; }
		public List<CashOperationTypeData> CashOperationTypes { get; set; }
		public List<string> OrderTypes { get; set; }
		public List<PriceListData> PriceLists { get; set; }
		public List<DiscountData> Discounts { get; set; }
		public List<string> TaxationSystems { get; set; }
		public Dictionary<string, decimal> Stocks { get; set; }
		public List<CustomerData> Customers { get; set; }
		public List<string> Streets { get; set; }
		public List<string> Cities { get; set; }
		public List<string> CancelCauses { get; set; }

		public MenuItemData MenuItem(string name) => Menu.FirstOrDefault(m => m.Name == name);

		public PaymentTypeData PaymentType(string name) => PaymentTypes.First(t => t.Name == name);

		public DiscountData CardDiscount(string card) => Discounts.FirstOrDefault(d => d.Cards.Contains(card));

		public static T Read<T>(Stream stream)
		{
			using (stream)
				return JsonSerializer.Deserialize<T>(stream, Options);
		}

		public static T Copy<T>(T value)
		{
			return JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(value, Options), Options);
		}

		public static void Write<T>(string path, T value)
		{
			File.WriteAllText(path, JsonSerializer.Serialize(value, Options));
		}
	}

	public sealed class UserData
	{
		public string Name { get; set; }
		public string Card { get; set; }
		public string Pin { get; set; }
		public bool IsAdmin { get; set; }
	}

	public sealed class SectionData
	{
		public string Name { get; set; }
		public int TableMin { get; set; }
		public int TableMax { get; set; }
	}

	/// <summary>
	/// A menu entry, dish or modifier: its catalogue price, the sizes it asks for and the single
	/// modifiers and modifier groups offered with it.
	/// </summary>
	public sealed class MenuItemData
	{
		public string Name { get; set; }
		public decimal Price { get; set; }
		public List<string> Sizes { get; set; } = new List<string>();
		public List<string> Modifiers { get; set; } = new List<string>();
		public List<string> Groups { get; set; } = new List<string>();
		public string Register { get; set; }
		public bool OpenPrice { get; set; }
		public bool Compound { get; set; }
		public bool TimePay { get; set; }

		/// <summary>
		/// A dish sold by weight, whose amount is its weight.
		/// </summary>
		public bool Weight { get; set; }
	}

	/// <summary>
	/// A price list that Front can apply to an order or a dish: the prices it sets by item name.
	/// </summary>
	public sealed class PriceListData
	{
		public string Name { get; set; }
		public Dictionary<string, decimal> Prices { get; set; }
	}

	/// <summary>
	/// A discount, less than zero percent or a negative amount, or an increase; a flyer asks how
	/// many were handed in. A discount can come with the cards that apply it and the payment types
	/// it does not allow.
	/// </summary>
	public sealed class DiscountData
	{
		public string Name { get; set; }
		public decimal Percent { get; set; }
		public decimal Amount { get; set; }
		public bool Flyer { get; set; }
		public List<string> Cards { get; set; } = new List<string>();
		public List<string> IncompatiblePaymentTypes { get; set; } = new List<string>();
	}

	/// <summary>
	/// A guest card, as restaurant guests and delivery customers have.
	/// </summary>
	public sealed class CustomerData
	{
		public string Name { get; set; }
		public string Surname { get; set; }
		public List<string> Phones { get; set; } = new List<string>();
		public string Card { get; set; }
		public string Email { get; set; }
		public string Comment { get; set; }
		public List<string> Addresses { get; set; } = new List<string>();
		public string DisplayName => $"{Name} {Surname}".Trim();
	}

	public sealed class CashOperationTypeData
	{
		public string Name { get; set; }
		public bool PayIn { get; set; }
	}

	public sealed class ModifierGroupData
	{
		public string Name { get; set; }
		public List<string> Modifiers { get; set; }
	}

	/// <summary>
	/// A payment type, the button whose chooser lists it, whether it can give change and whether
	/// it brings cash into the register; what it asks when chosen (a customer, a voucher count, a
	/// comment, a transaction type); whether it takes no other type beside it, and whether it is
	/// taken as a discount.
	/// </summary>
	public sealed class PaymentTypeData
	{
		public string Name { get; set; }
		public string Button { get; set; }
		public bool AllowsChange { get; set; }
		public bool IsCash { get; set; }
		public bool AsksCustomer { get; set; }
		public bool AsksVouchers { get; set; }
		public bool AsksComment { get; set; }
		public List<string> TransactionTypes { get; set; } = new List<string>();
		public bool Uncombinable { get; set; }
		public bool AsDiscount { get; set; }
	}

	public sealed class FrontState
	{
		public bool FastFood { get; set; }
		public List<string> OpenRegisters { get; set; } = new List<string>();
		public List<string> PersonalShifts { get; set; } = new List<string>();
		public List<OrderData> Orders { get; set; } = new List<OrderData>();
		public int LastOrderNumber { get; set; }
		public List<CashOperationData> CashOperations { get; set; } = new List<CashOperationData>();

		/// <summary>
		/// What each waiter owes the register for the orders paid to the waiter.
		/// </summary>
		public Dictionary<string, decimal> WaiterDebts { get; set; } = new Dictionary<string, decimal>();

		/// <summary>
		/// The stocks and guest cards, from the data file until Front changes them.
		/// </summary>
		public Dictionary<string, decimal> Stocks { get; set; }
		public List<CustomerData> Customers { get; set; }

		/// <summary>
		/// The last amount cooked or written off, by operation and product, that an edit corrects.
		/// </summary>
		public Dictionary<string, decimal> LastStockAmounts { get; set; } = new Dictionary<string, decimal>();
		public List<ReserveData> Reserves { get; set; } = new List<ReserveData>();
		public List<string> Streets { get; set; }
		public int LastReserveNumber { get; set; }
	}

	/// <summary>
	/// What a delivery order adds: its type and status, its time, courier, customer and address,
	/// and whether it is saved, closed or cancelled.
	/// </summary>
	public sealed class DeliveryData
	{
		public string OrderType { get; set; }
		public DeliveryStatus Status { get; set; }
		public DateTime DateTime { get; set; }
		public bool Saved { get; set; }
		public bool Closed { get; set; }
		public bool Cancelled { get; set; }
		public bool BillPrinted { get; set; }
		public string Courier { get; set; }
		public string CustomerName { get; set; }
		public string CustomerSurname { get; set; }
		public List<string> Phones { get; set; } = new List<string>();
		public string CustomerCard { get; set; }
		public string CustomerEmail { get; set; }
		public string CustomerComments { get; set; }
		public List<string> CustomerAddresses { get; set; } = new List<string>();
		public string Street { get; set; }
		public string House { get; set; }
		public string Flat { get; set; }
		public string Entrance { get; set; }
		public string Building { get; set; }
		public string Floor { get; set; }
		public string Doorphone { get; set; }
		public string AddressComments { get; set; }
		public string Comments { get; set; }
		public bool Problem { get; set; }
		public string ProblemComment { get; set; }
		public bool InBlackList { get; set; }
		public string BlackListComment { get; set; }
		public string CancelCause { get; set; }
	}

	/// <summary>
	/// A table reserved for a guest on a day, until it is turned into an order or cancelled.
	/// </summary>
	public sealed class ReserveData
	{
		public int Number { get; set; }
		public DateTime Date { get; set; }
		public int? Table { get; set; }
		public string CustomerName { get; set; }
		public string CustomerSurname { get; set; }
		public string CustomerPhone { get; set; }
		public string CustomerEmail { get; set; }
		public string Comments { get; set; }
		public string ActivityType { get; set; }
		public bool Closed { get; set; }
	}

	/// <summary>
	/// An order: its waiter's slot and tables, its rows, and once paid its payments and register.
	/// An order stays in its register's current shift until that shift closes.
	/// </summary>
	public sealed class OrderData
	{
		public int Number { get; set; }
		public string Waiter { get; set; }
		public int Slot { get; set; }
		public List<int> Tables { get; set; } = new List<int>();
		public int Guests { get; set; }
		public bool FastCheque { get; set; }
		public string OrderType { get; set; }
		public int? TimeLimit { get; set; }
		public List<DiscountData> Discounts { get; set; } = new List<DiscountData>();
		public int Flyers { get; set; }
		public TableServiceState State { get; set; }
		public List<ItemData> Items { get; set; } = new List<ItemData>();
		public List<PaymentData> Payments { get; set; } = new List<PaymentData>();
		public List<PaymentData> Prepays { get; set; } = new List<PaymentData>();
		public bool InPayment { get; set; }
		public bool Closed { get; set; }
		public bool Storno { get; set; }
		public string Register { get; set; }
		public bool ShiftClosed { get; set; }
		public DeliveryData Delivery { get; set; }

		/// <summary>
		/// The priced rows, each its price times its amount, changed by the percents and then the
		/// amounts of the discounts and increases.
		/// </summary>
		public decimal Sum => Math.Max(0m, Math.Round(Items.Sum(i => i.Price * i.Amount) * (100m + Discounts.Sum(d => d.Percent)) / 100m + Discounts.Sum(d => d.Amount), 2));

		public bool HasDishes => Items.Any(i => i.Kind == ItemKind.Product);

		/// <summary>
		/// A row with the rows that belong to it: a dish's modifiers, comments and components.
		/// </summary>
		public List<ItemData> Block(ItemData row) => Block(Items, row);

		public static List<ItemData> Block(List<ItemData> items, ItemData row)
		{
			var index = items.IndexOf(row);
			var next = row.Kind == ItemKind.Product ? items.FindIndex(index + 1, i => !i.BelongsToDish) : index + 1;
			return items.GetRange(index, (next < 0 ? items.Count : next) - index);
		}

		/// <summary>
		/// What is left to pay once the prepayments are taken off.
		/// </summary>
		public decimal Due => Sum - Prepays.Sum(p => p.Sum);
	}

	public enum ItemKind
	{
		Product,
		Modifier,
		Comment,
		Guest,
		Component
	}

	/// <summary>
	/// A row of an order. A modifier or a comment belongs to the dish row above it; guest rows
	/// head an order of several guests.
	/// </summary>
	public sealed class ItemData
	{
		public ItemKind Kind { get; set; }
		public string Name { get; set; }
		public decimal Price { get; set; }
		public decimal Amount { get; set; } = 1;
		public string Size { get; set; }
		public int Course { get; set; } = 1;
		public bool Printed { get; set; }
		public string Comment { get; set; }
		public bool TimePay { get; set; }
		public bool TimePayStopped { get; set; }
		public bool BelongsToDish => Kind == ItemKind.Modifier || Kind == ItemKind.Comment || Kind == ItemKind.Component;
	}

	/// <summary>
	/// A payment or a prepayment, less for the change given back; a prepayment is fiscal when its
	/// cheque was printed. Paid on the order's register unless it names another.
	/// </summary>
	public sealed class PaymentData
	{
		public string Name { get; set; }
		public decimal Sum { get; set; }
		public bool Fiscal { get; set; }
		public string Register { get; set; }
	}

	/// <summary>
	/// Cash put into a register or taken out of it, with its type and comment.
	/// </summary>
	public sealed class CashOperationData
	{
		public string Register { get; set; }
		public string Type { get; set; }
		public decimal Sum { get; set; }
		public string Comment { get; set; }
		public bool ShiftClosed { get; set; }
	}
}
