/*
 * Report-service helpers for payment tests that read orders and the session cash sum and then wait
 * for or assert what a payment changed. CheckSumAfterPayment polls the cash sum until it has moved
 * by the net payment. FastCheckAfterPayment waits for the common view and an enabled lock button,
 * then checks the order's sum and item count with NUnit assertions.
 */
using System;
using System.Linq;
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Services;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Services
{
	public static class ReportServiceExtensions
	{
		private static readonly TimeSpan PaymentInterval = TimeSpan.FromSeconds(TestTiming.PaymentTimeout);

		public static ReportOrder GetOrderByNumber(this IReportService reportService, int number, int delay = 0)
		{
			// A delay of zero uses the call without a delay argument; any other value, negative
			// ones included, is passed on.
			if(delay == 0)
			{
				return reportService.GetOrderByNumber(number);
			}
			else
			{
				return reportService.GetOrderByNumber(number, delay);
			}
		}

		public static ReportOrder GetLastOrder(this IReportService reportService)
		{
			// Last throws when the current session has no orders.
			return reportService.GetCurrentSessionOrders().Last();
		}

		public static decimal GetCurrentSum(this IReportService reportService)
		{
			// Only the first entry of the calculated cash sums is read.
			return reportService.GetCurrentSessionsCalculatedCashSum()[0];
		}

		public static void CheckSumAfterPayment(this IReportService reportService, decimal sum = 0, decimal previousSum = 0, decimal changeSum = 0)
		{
			// A sum of zero or less is only logged, and no check is made.
			if(sum <= 0)
			{
				TestContext.LogService.Info($"Sum = {sum}. Return.");
				return;
			}

			TestContext.LogService.Info($"Sum = {sum}, PreviousSum = {previousSum}. Change = {changeSum}");
			sum = sum - changeSum;
			WaitHelper.WaitForState(
				() =>
				{
					var currentSum = reportService.GetCurrentSessionsCalculatedCashSum()[0];
					// Compares the absolute change, so a rise or a fall both count. With sum 100,
					// change 20 and previousSum 500, the wait ends once the cash sum reads 580 or
					// 420.
					return sum == Math.Abs(previousSum - currentSum);
				},
				"Сумма в кассе увеличилась на сумму оплаты");
		}

		public static void FastCheckAfterPayment(this IReportService reportService, int orderNumber, decimal sum, int itemsCount)
		{
			var view = TestContext.ViewManager.WaitForNavigate<ICommonBaseView>();
			// Waits up to the payment timeout, not the default wait, before the order is read.
			WaitHelper.WaitForState(() => view.btnLock.IsEnabled, PaymentInterval, "Кнопка блокировки активировалась");
			var lastOrder = reportService.GetOrderByNumber(orderNumber);
			Assert.AreEqual(sum, lastOrder.Sum, "Проверка суммы последнего заказа.");
			Assert.AreEqual(itemsCount, lastOrder.Items.Count, "Проверка количества элементов последнего заказа.");
		}
	}
}
