/*
 * Checks fast-food mode. The test switches the host to fast food and restarts the front, pays a
 * discounted order in the first register's shift, then opens more shifts and pays a fixed-sum
 * order created from additional operations. The amounts are checked on the order, at the fast
 * payment and in the report service.
 */
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Services;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Discounts;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.FastFood;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using Brarovo.Front.StandIn;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Common
{
	[TestFixture]
	public class FastFoodTests : FrontTestBase
	{
		[Test]
		public void FastFoodOrder_OpensWithTheShiftAndIsPaidAtTheCounter()
		{
			// As a restaurant configured for fast food.
			FrontHost.Running.FastFood = true;
			// The restart comes after the flag is set and before any shift is opened, so every
			// step below runs in fast-food mode.
			RestartFront();

			var order = CafeSession.OpenCafeSessionFastFood(Users.Admin);
			Assert.AreEqual(150m, order.AddProducts(new[] { NomenclatureItems.Coffee }, "Большой"));
			order.AddDiscounts(new[] { Discounts.DiscountTen });
			// 135 is the 150 coffee less the 15 taken by the discount; one item is expected.
			order.PayOrderFast(sum: 135m, itemsCount: 1);

			// The second register's shift, then with none closed the order button.
			CafeSession.OpenCafeSessionFastFood(Users.Admin);
			CafeSession.OpenCafeSessionFastFood(Users.Admin);
			// Neither shift opened just before has been closed, so the count is 0.
			Assert.AreEqual(0, TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().Model.ClosedSessionsCount);
			order = TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().CreateFastFoodOrder();
			order.AddProducts(new[] { NomenclatureItems.Bread });
			order.PayOrderFixedSum();
			// The bread alone makes the last order 20.
			Assert.AreEqual(20m, TestContext.ReportService.GetLastOrder().Sum);
		}
	}
}
