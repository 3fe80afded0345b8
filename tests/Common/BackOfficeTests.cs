/*
 * Drives the front as the admin through back-office work: returning products from an order paid in
 * a closed shift, bringing several product stocks to zero and then tracing operations on one
 * stock, and creating a guest card that is found again by part of the name. The return test reads
 * the cash sum from the report service before and after the return, and the stock test reads each
 * product's batches formula from its popup.
 */
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Services;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.RestaurantGuest;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.ReturnProductOperations;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.StorageControlOperations;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Common
{
	/// <summary>
	/// Returns of past shifts' orders, storage control and guest cards.
	/// </summary>
	[TestFixture]
	public class BackOfficeTests : FrontTestBase
	{
		[Test]
		public void ReturnProducts_PastShiftOrderIsReturnedFromTheCash()
		{
			CafeSession.OpenCafeSession(Users.Admin);
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 28 }, 0);
			order.AddProducts(new[] { NomenclatureItems.Sandwich });
			order.AddModifiers(new[] { NomenclatureItems.Salt }, string.Empty);
			order.AddProducts(new[] { NomenclatureItems.Bread });
			// The number is taken before payment because the order is later looked up among past
			// orders by it.
			var number = order.Model.Order.Number;
			order.PayOrderFast();
			// Closing repeats until the model reports no open sessions, so the order belongs to a
			// past shift before a new one opens.
			while (CafeSession.CloseCafeSession(Users.Admin).Model.OpenSessionsCount > 0)
			{
			}
			CafeSession.OpenCafeSession(Users.Admin);
			// The sum is read in the new shift, so only the return moves it from here.
			var cash = TestContext.ReportService.GetCurrentSum();

			var returned = TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().SearchPastOrder(number).OperationWithFoundOrder(number, true);
			returned.ClickProductItems(new[] { NomenclatureItems.Sandwich, NomenclatureItems.Bread }, new[] { true, false });
			returned.AddProducts(new[] { NomenclatureItems.Tomato }).SetAmount("2");
			returned.ChangePrice(15).DeleteProductInReturnOrder(new[] { NomenclatureItems.Sandwich });
			returned.ChangeDepartment(Sections.Veranda.Name).ChangeOrderType(OrderTypes.SimpleOrder.Name).ChangeTaxationSystem(TaxationSystems.Common.Name);
			returned.ReturnProducts(Users.Admin);
			// The bread and two tomatoes at 15 are returned; the sandwich went with its salt.
			Assert.AreEqual(cash - 50m, TestContext.ReportService.GetCurrentSum());
		}

		[Test]
		public void Stocks_EachStockIsBroughtToZero()
		{
			var stocks = PersonalSession.OpenPersonalSession(Users.Admin).NavigateToProductStock();
			// Opens the product's popup, reads its batches formula and closes the popup so the
			// list takes the next click.
			string Stock(string product)
			{
				var popup = stocks.ClickProduct(product);
				var text = popup.txtBatchesFormula.Text;
				popup.btnClose.Click();
				return text;
			}

			// The shortages of -3, exactly -999 and -1500, an empty stock, then a positive one,
			// whose write-off of all would zero the others before their own branch ran.
			foreach (var product in new[] { NomenclatureItems.Sausage, NomenclatureItems.Buterbrod, NomenclatureItems.Salad, NomenclatureItems.Tomato, NomenclatureItems.Bread })
			{
				stocks.CheckProductAndSetZero(product.Name);
				Assert.AreEqual("0", Stock(product.Name), product.Name);
			}

			// From zero: cook 5 gives 5, editing the cook to 3 gives 3, a write-off of 4 gives −1,
			// and editing it to 1 gives 2, the value asserted below; each string argument matches
			// the stock before that step.
			stocks.ClickProduct(NomenclatureItems.Bread.Name).SetOperationAndValueForProduct("Cook", 5m, "0");
			stocks.ClickProduct(NomenclatureItems.Bread.Name).SetOperationAndValueForProduct("EditCook", 3m, "5", true);
			stocks.ClickProduct(NomenclatureItems.Bread.Name).SetOperationAndValueForProduct("Writeoff", 4m, "3");
			// The expected −1 uses the Unicode minus sign U+2212, not a hyphen.
			stocks.ClickProduct(NomenclatureItems.Bread.Name).SetOperationAndValueForProduct("EditWriteoff", 1m, "\u22121");
			Assert.AreEqual("2", Stock(NomenclatureItems.Bread.Name));
			stocks.ClickProduct(NomenclatureItems.Bread.Name).TryGoToProductAssemblyChartPopup();
		}

		[Test]
		public void GuestCards_NewGuestIsFoundByPartOfTheName()
		{
			var additional = PersonalSession.OpenPersonalSession(Users.Admin);
			var card = additional.TS_CreateNewGuest();
			card.TS_SetGuestProperties("Олег", "Орлов", "+79990001122", "7788", "постоянный гость", "oleg@mail.ru");

			// The full name and the fragment "Оле" are passed, and the string search popup this
			// leads to is confirmed with OK.
			TestContext.ViewManager.ForceNavigateToAdditionalOperationsView().FindGuestByGuestsList("Олег Орлов", "Оле");
			TestContext.ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().btnOk.Click();
		}
	}
}
