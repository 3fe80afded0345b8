/*
 * Opens the discounts popup from whichever order screen is passed, then applies the requested
 * discounts, purchase count, increases and discount card before confirming with OK. A card-slide
 * authorization follows each discount or increase click. The popup reference obtained after
 * navigation is reused for every step until OK closes it.
 */
using System.Collections.Generic;

using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Controls;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Exceptions;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon
{
    /// <summary>
    /// Операции со скидками и скидочными картами
    /// </summary>
    internal static class DiscountOperations
    {
        /// <summary>
        /// Скидки на заказе
        /// </summary>
        public static void AddDiscounts(IView view, IEnumerable<Discount> discounts = null, IEnumerable<Increase> increases = null,
            int countFlyer = -1, string card = null)
        {
            // The view type decides which button opens the popup. A delivery order needs its order
            // tab opened first, because its discounts button is on that tab.
            switch (view)
            {
                case IOrderEditView orderEditView:
                    orderEditView.btnDiscounts.Click();
                    break;
                case IOrderEditFFView fastFoodView:
                    fastFoodView.btnDiscount.Click();
                    break;
                case IDeliveryEditView deliveryEditView:
                    deliveryEditView.OpenDeliveryOrderTab();
                    deliveryEditView.btnDiscounts.Click();
                    break;
                // A null view is handled like the popup itself, so callers already on the
                // discounts popup can pass null and skip the opening step.
                case null:
                case IDiscountsPopup _:
                    // Если уже на попапе скидок - дополнительных действий не требуется
                    break;
                default:
                    // Any other screen type fails the test at once instead of waiting for a popup
                    // that will not appear.
                    throw new UnexpectedViewException(view);
            }
            // Дождаться попапа
            var discountsPopup = TestContext.ViewManager.WaitForNavigate<IDiscountsPopup>();
            // Нажать на нужные скидки
            if (discounts != null)
            {
                foreach (var discount in discounts)
                {
                    // Items are matched by exact Name. After each click the card service's Auth is
                    // called with no card argument.
                    discountsPopup.lstAvailableItems.Click(x => x.Name == discount.Name);
                    TestContext.SlideCardService.Auth();
                }
            }
            // Установить количество покупок
            if (countFlyer != -1)
            {
                // Here a count popup is expected after the discounts are clicked. Its More button
                // leads to a numpad where countFlyer is typed as text (3 becomes "3"). The default
                // of -1 skips this step.
                TestContext.ViewManager.WaitForNavigate<ICountPopup>().btnMore.Click();
                var numPad = TestContext.ViewManager.WaitForNavigate<INumpadPopup>();
                numPad.numCount.Value = countFlyer.ToString();
                numPad.btnOk.Click();
            }

            // Нажать на нужные надбавки
            if (increases != null)
            {
                foreach (var increase in increases)
                {
                    discountsPopup.lstAvailableItems.Click(x => x.Name == increase.Name);
                    TestContext.SlideCardService.Auth();
                }
            }

            if (card != null)
            {
                // The card is passed to the slide service only after all items are chosen, so card
                // authorization is the last step before OK.
                TestContext.SlideCardService.Auth(card);
            }
            // Выйти из попапа
            discountsPopup.btnOK.Click();
        }
    }
}
