/*
 * Tests of the view manager's navigation helpers, run against one Front logged in as the admin
 * before each test. Each test drives views through their buttons and WaitForNavigate, then checks
 * which view is reached, that a repeated forced navigation returns the view already shown, and the
 * messages of failed waits and list clicks. One test sets the orders mode on the running host
 * directly, to reproduce a state that no helper reaches.
 */
using System;
using System.Threading.Tasks;
using Brarovo.Front.Automation.Interfaces.Exceptions;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using Brarovo.Front.StandIn;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Extensions
{
	[TestFixture]
	public class NavigationTests : FrontTestBase
	{
		[SetUp]
		public void LogIn()
		{
			// The fixture base resets Front and its stored entities only once per fixture, so this
			// login and whatever a test leaves behind carry over to the next test of this class.
			PersonalSession.OpenPersonalSession(Users.Admin);
		}

		[Test]
		public void ForceNavigateToOrdersByWaiterView_SwitchesFromLastShownSectionSchema()
		{
			var byWaiter = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView();
			byWaiter.btnSectionSchema.Click();
			// The round trip back to by-waiter and forward again leaves the section schema as the
			// last orders view shown, and the next step leaves the orders area from it.
			TestContext.ViewManager.WaitForNavigate<ISectionSchemaView>().GoBack<IOrdersByWaiterView>().btnSectionSchema.Click();
			TestContext.ViewManager.WaitForNavigate<ISectionSchemaView>().GoToAdditionalOperationsView();

			// The orders button now opens the section schema, which is switched to by-waiter.
			byWaiter = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView();
			// While the by-waiter view is already shown, a second forced navigation is expected to
			// return the same instance instead of navigating again.
			Assert.AreSame(byWaiter, TestContext.ViewManager.ForceNavigateToOrdersByWaiterView());
			byWaiter.LockScreen();
			// The lock is expected to clear the current user's name.
			Assert.IsNull(TestContext.CurrentUserService.Name, "the lock logs the user out");
		}

		[Test]
		public void ForceNavigateToOrdersByWaiterView_SwitchesFromLastShownAllTables()
		{
			// As after a user worked in the all-tables mode, which no framework method opens.
			FrontHost.Running.OrdersMode = typeof(IOrdersByAllTablesView);

			// With the all-tables mode set on the host, the forced navigation must change that
			// mode, which the button check below proves.
			TestContext.ViewManager.ForceNavigateToOrdersByWaiterView();

			// The switch is kept: the orders button now opens the orders by waiter.
			TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().btnOrders.Click();
			// Waiting for any of the three orders views lets the instance check report which of
			// them the button opened.
			Assert.IsInstanceOf<IOrdersByWaiterView>(TestContext.ViewManager.WaitForNavigate<IOrdersByWaiterView, IOrdersByAllTablesView, ISectionSchemaView>());
		}

		[Test]
		public void DeliveriesList_IsReachedFromMenuAndKeptWhenShown()
		{
			var deliveries = TestContext.ViewManager.NavigateToDeliveriesListView();
			// A view reached through the menu counts as shown, so forcing it returns the same
			// instance.
			Assert.AreSame(deliveries, TestContext.ViewManager.ForceNavigateToDeliveriesListView());
		}

		[Test]
		public void WaitForNavigate_NamesExpectedViewWhenAnotherIsShown()
		{
			// The short timeout keeps the failing wait brief; the message names the expected view
			// by its short interface name.
			var error = Assert.Throws<AssertionException>(() => TestContext.ViewManager.WaitForNavigate<IPaymentView>(TimeSpan.FromMilliseconds(200)));
			StringAssert.Contains("View with type 'IPaymentView' expected. Actual type: 'null'", error.Message);

			// With a skip list, the retries end at the timeout too.
			var skipping = Task.Run(() => Assert.Throws<AssertionException>(() => TestContext.ViewManager.WaitForNavigate<IPaymentView>(TimeSpan.FromMilliseconds(200), new Type[0])));
			Assert.True(skipping.Wait(TimeSpan.FromSeconds(5)), "the wait with a skip list ended");
			StringAssert.Contains("Actual type: 'null'", skipping.Result.Message);
		}

		[Test]
		public void ListClick_FailsWhenNoItemMatches()
		{
			TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().btnSectionSchema.Click();
			var schema = TestContext.ViewManager.WaitForNavigate<ISectionSchemaView>();

			// No table has number 999, so the click must throw with exactly this message.
			var error = Assert.Throws<UnexpectedBehaviorException>(() => schema.lstTables.Click(t => t.Number == 999));
			Assert.AreEqual("Item not found", error.Message);
			// Table 19 exists and is active, which shows the failure comes from the predicate and
			// not from an empty list.
			Assert.True(schema.lstTables.IsElementActive(t => t.Number == 19));
		}
	}
}
