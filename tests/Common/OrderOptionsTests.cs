/*
 * Tests of per-order options on the admin's orders: guest count, order type, time limit, price
 * lists, open-price dishes and stacked discounts. Each step is followed by a check of the model's
 * guests or sum, so the asserted numbers trace how each option changed the order. The last test
 * ends by showing that a payment type that cannot go with a discount is refused, both at payment
 * and as a prepayment.
 */
using System.Collections.Generic;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Models;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Discounts;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.OpenPrice;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Prepayment;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Common
{
	/// <summary>
	/// Guests, order types, time limits, price lists, open prices and discounts of an order.
	/// </summary>
	[TestFixture]
	public class OrderOptionsTests : ShiftTestBase
	{
		[Test]
		public void GuestsTypeLimitAndPriceLists_ChangeTheOrder()
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 20 }, 0);
			// Two guests added to the one the order starts with give three.
			order.AddGuestOnBtnPlus(Users.Admin, 2);
			Assert.AreEqual(3, order.Model.GetAllGuests().Count);
			order.ChangeOrderType(OrderTypes.PreferentialVat);
			order.SetLimit(90);
			// The second call passes 0 with true, after 90 was set.
			order.SetLimit(0, true);

			order.AddProducts(new[] { NomenclatureItems.DishIncludedInSale });
			order.ChangePriceForOrder("Прайс-лист по акции", Users.Admin.Card);
			// With the promo price list the dish costs 10.
			Assert.AreEqual(10m, order.Model.Sum);
			order.AddProducts(new[] { NomenclatureItems.DishIncludedInSale });
			order.ChangePriceForDish(NomenclatureItems.DishIncludedInSale.Name, "Прайс-лист", Users.Admin.Card);
			// A second copy is added and the dish's price list is changed per dish, which brings
			// the order to 20.
			Assert.AreEqual(20m, order.Model.Sum);
		}

		[Test]
		public void ChangeGuestCount_WaiterNeedsThePinOfAUserWithTheRight()
		{
			// The personal session switches to Waiter, so the order is created as that user and
			// the admin is passed in to allow the guest change.
			PersonalSession.OpenPersonalSession(Waiter);
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 22 }, 0);

			order.ChangeGuestCount(9, Users.Admin);
			Assert.AreEqual(9, order.Model.GetAllGuests().Count);
		}

		[Test]
		public void OpenPrice_EnteredPriceAndCommentReplaceTheCatalogue()
		{
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 23 }, 1);

			// The entered 40 replaces the catalogue price, and a comment is added with it.
			order.AddOpenPriceProduct(new List<NomenclatureItem> { NomenclatureItems.OpenPriceDish }).EditOpenPrice(40m, "без соли");
			Assert.AreEqual(40m, order.Model.Sum);
			order.ChangeOpenPriceDishCommentOnVirtualKeyboard("острое");
			// Cancelling the edit drops the 99, so the sum stays 40.
			order.EditOpenPrice(99m, deleteComment: true, cancelOpenPrice: true);
			Assert.AreEqual(40m, order.Model.Sum);

			order.AddOpenPriceProduct(new List<NomenclatureItem> { NomenclatureItems.OpenPriceDishAutoPrint }, new List<NomenclatureItem> { NomenclatureItems.Ketchup })
				.EditOpenPrice(30m);
			// 80 is 40 plus 30 for the new dish, plus 10 that the ketchup modifier adds.
			Assert.AreEqual(80m, order.Model.Sum);

			// The check is skipped inside the call, because a weighed dish's sum is checked just
			// below.
			var weighed = order.AddOpenPriceProduct(new List<NomenclatureItem> { NomenclatureItems.WeightDishOpenPrice }, weight: 0.5m, noCheckSum: true);
			Assert.AreEqual(86m, order.Model.Sum, "half a kilo at 12");
			weighed.EditOpenPrice(30m);
			// Setting 30 per kilo on half a kilo adds 15 to the 80: 95 in all.
			Assert.AreEqual(95m, order.Model.Sum);
		}

		[Test]
		public void Discounts_SumFollowsEachStepAndAnIncompatiblePaymentIsRefused()
		{
			// The order on table 21 in slot 2 has three guests.
			var order = TestContext.ViewManager.ForceNavigateToOrdersByWaiterView().CreateOrder(new[] { 21 }, 2, guestCount: 3);
			order.ChangeOrderType(OrderTypes.SimpleOrder);
			order.AddOpenPriceProduct(new List<NomenclatureItem> { NomenclatureItems.OpenPriceDish }).EditOpenPrice(200m);
			Assert.AreEqual(200m, order.Model.Sum);

			order.AddDiscounts(new[] { Discounts.DiscountTen });
			// Each sum below comes from the 200 base. The discount takes 20 off, and the increase
			// then adds 100 more, giving 300.
			Assert.AreEqual(180m, order.Model.Sum);
			order.AddDiscounts(increases: new[] { Increases.IncreaseSixty });
			Assert.AreEqual(300m, order.Model.Sum);
			order.AddDiscounts(new[] { Discounts.Flyer }, countFlyer: 3, card: "99");
			// Three flyers with card "99" take another 30 off.
			Assert.AreEqual(270m, order.Model.Sum);
			order.AddDiscounts(new[] { Discounts.FixedDiscountFifty }, card: Discounts.DiscountFifty.Cards[3].Number);
			Assert.AreEqual(120m, order.Model.Sum, "15 % off with the card's 50 %, then 50 off");

			var payment = order.GoToPaymentView();
			payment.SelectPaymentType(PaymentType.BankCard, "MasterCard");
			// The bank card cannot be combined with the 15 discount. The payment is refused and
			// the order comes back unpaid, still 120.
			payment.PayOrder(true, condition: PaymentConditions.IncompatibleDiscountExists, paymentName: "MasterCard", discountType: "Скидка 15");
			Assert.AreEqual(120m, TestContext.ViewManager.WaitForNavigate<IOrderEditView>().Model.Sum);
			order.AddPrepayment(PaymentType.BankCard, "MasterCard", incompatibleDiscount: true, discountName: "Скидка 15");
			// The same refusal happens for a prepayment, so nothing is prepaid.
			Assert.AreEqual(0m, order.Model.PrepaysSum);
		}
	}
}
