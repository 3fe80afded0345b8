// Part of the stand-in Front, not the host's own code: the report service, computed from the orders
// closed in the current shift.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Services;

namespace Brarovo.Front.StandIn
{
	public sealed partial class FrontApp
	{
		/// <summary>
		/// The cash a register's shift has brought so far. No screen takes a payment yet, so there
		/// is none to add up; the payment screens bring the sum.
		/// </summary>
		internal decimal CashSum(string register) => 0m;

		ReportOrder IReportService.GetOrderByNumber(int number) => ((IReportService)this).GetOrderByNumber(number, 0);

		ReportOrder IReportService.GetOrderByNumber(int number, int delay)
		{
			System.Threading.Thread.Sleep(delay);
			return null;
		}

		/// <summary>
		/// No screen closes an order yet, so the current shift has none.
		/// </summary>
		IReadOnlyList<ReportOrder> IReportService.GetCurrentSessionOrders() => Array.Empty<ReportOrder>();

		IReadOnlyList<decimal> IReportService.GetCurrentSessionsCalculatedCashSum() => State.OpenRegisters.Select(CashSum).ToList();
	}
}
