// Part of the stand-in Front, not the host's own code: the report service, computed from the orders
// closed in the current shift.
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Services;

namespace Brarovo.Front.StandIn
{
	public sealed partial class FrontApp
	{
		private IEnumerable<OrderData> CurrentSessionOrders => State.Orders.Where(o => o.Closed && !o.ShiftClosed);

		/// <summary>
		/// The cash a register's shift has brought so far: its orders' cash payments and
		/// prepayments, less the change given back, and the cash put in or taken out. An order
		/// returned by storno brings none.
		/// </summary>
		internal decimal CashSum(string register) =>
			CurrentSessionOrders.Where(o => !o.Storno).SelectMany(o => o.Payments.Concat(o.Prepays).Where(p => (p.Register ?? o.Register) == register))
				.Where(p => Data.PaymentType(p.Name).IsCash).Sum(p => p.Sum)
			+ State.CashOperations.Where(c => c.Register == register && !c.ShiftClosed).Sum(c => c.Sum);

		/// <summary>
		/// Cash put into the first open register, or taken out of it with a sum below zero.
		/// </summary>
		internal void AddCash(string type, decimal sum, string comment) =>
			State.CashOperations.Add(new CashOperationData { Register = State.OpenRegisters[0], Type = type, Sum = sum, Comment = comment });

		ReportOrder IReportService.GetOrderByNumber(int number) => ((IReportService)this).GetOrderByNumber(number, 0);

		ReportOrder IReportService.GetOrderByNumber(int number, int delay)
		{
			System.Threading.Thread.Sleep(delay);
			var order = State.Orders.LastOrDefault(o => o.Closed && o.Number == number);
			return order == null ? null : Report(order);
		}

		IReadOnlyList<ReportOrder> IReportService.GetCurrentSessionOrders() => CurrentSessionOrders.Select(Report).ToList();

		IReadOnlyList<decimal> IReportService.GetCurrentSessionsCalculatedCashSum() => State.OpenRegisters.Select(CashSum).ToList();

		/// <summary>
		/// An order's sum and its priced rows, dishes and modifiers.
		/// </summary>
		private static ReportOrder Report(OrderData order) =>
			new ReportOrder(order.Sum, order.Items.Where(i => i.Kind != ItemKind.Comment).Select(i => i.Name).ToList());
	}
}
