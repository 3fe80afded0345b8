/*
 * Drives the return-products screen. It changes section, order type and taxation system, selects,
 * deletes and adds products, sets a price, and picks an order from the past-orders popup. The
 * three Change methods share one path: the additional operations button, a chooser button on that
 * popup, then an exact-name item in the chooser. The other methods end by waiting for the return
 * screen again and returning it, which lets calls be chained. ChangeDepartment and ChangePrice
 * instead return the reference they were given.
 */
using System.Linq;

using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Controls;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon
{
    /// <summary>
    /// Выполнение операций на экране возврата товаров
    /// </summary>
    internal static class ReturnProductOperations
    {
        public static IReturnProductsView ChangeDepartment(IReturnProductsView returnProductsView, string department)
        {
            returnProductsView.btnAdditionalOperations.Click();
            TestContext.ViewManager.WaitForNavigate<IReturnProductsAdditionalOperationsPopup>().btnChooseRestaurantSection.Click();
            // Items match on exact Name. The passed screen reference is returned unchanged,
            // without waiting for the screen to reappear.
            TestContext.ViewManager.WaitForNavigate<IChooserPopup>().lstItems.Click(p => p.Name == department);
            return returnProductsView;
        }

        public static IReturnProductsView ChangeOrderType(IReturnProductsView returnProductsView, string orderType)
        {
            returnProductsView.btnAdditionalOperations.Click();
            TestContext.ViewManager.WaitForNavigate<IReturnProductsAdditionalOperationsPopup>().btnChooseOrderType.Click();
            TestContext.ViewManager.WaitForNavigate<IChooserPopup>().lstItems.Click(p => p.Name == orderType);
            return returnProductsView;
        }

        public static IReturnProductsView ChangeTaxationSystem(IReturnProductsView returnProductsView, string taxationSystem)
        {
            returnProductsView.btnAdditionalOperations.Click();
            TestContext.ViewManager.WaitForNavigate<IReturnProductsAdditionalOperationsPopup>().btnChooseTaxationSystem.Click();
            TestContext.ViewManager.WaitForNavigate<IChooserPopup>().lstItems.Click(p => p.Name == taxationSystem);
            return returnProductsView;
        }

        public static IReturnProductsView DeleteProductInReturnOrder(IReturnProductsView returnProductsView,
            NomenclatureItem[] products = null)
        {
            // Удалить продукт
            if (products != null)
            {
                foreach (var product in products)
                {
                    // Each product is selected by name and then deleted before the next one is
                    // handled. A null array deletes nothing.
                    returnProductsView.lstProducts.Click(p => p.Name == product.Name);
                    returnProductsView.btnDelete.Click();
                }
            }

            return TestContext.ViewManager.WaitForNavigate<IReturnProductsView>();
        }

        public static IReturnProductsView ChangePrice(IReturnProductsView returnProductsView, int price)
        {
            returnProductsView.btnPrice.Click();
            var moneyPopup = TestContext.ViewManager.WaitForNavigate<IMoneyPopup>();
            // The whole-number price goes into the money popup's numeric input, and OK confirms
            // it.
            moneyPopup.numInput.SetValue(price);
            moneyPopup.btnOk.Click();
            return returnProductsView;
        }

        /// <summary>
        /// Операции с найденным на попапе выбора заказа из прошлых Kс заказом
        /// </summary>
        /// <param name="pastOrdersPopup">Попап выбора заказа из прошлых Kс</param>
        /// <param name="orderNumber">Номер заказа</param>
        /// <param name="returnOrder">Возвращается заказ целиком</param>
        public static IReturnProductsView OperationWithFoundOrder(IPastOrdersPopup pastOrdersPopup, int orderNumber, bool returnOrder)
        {
            // Waits until the first listed order carries the requested number. An empty list
            // counts as not ready. The message describes the failure if that state never arises.
            WaitHelper.WaitForState(() =>
            {
                var model = pastOrdersPopup.Model.Orders.FirstOrDefault();
                if (model == null) return false;
                return model.Number == orderNumber;
            }, $"на попапе выбора заказа из прошлых КС нет заказа под номером {orderNumber}", nameof(OperationWithFoundOrder));

            pastOrdersPopup.lstOrders.Click(o => o.Number == orderNumber);

            // Without returnOrder, only the order row is selected. The return screen is still
            // awaited, so the row click must lead there on its own.
            if (returnOrder)
            {
                pastOrdersPopup.btnReturnOrder.Click();
            }

            return TestContext.ViewManager.WaitForNavigate<IReturnProductsView>();
        }
        /// <summary>
        /// Выбор блюд на экране возврата товаров
        /// </summary>
        public static IReturnProductsView ClickProductItems(IReturnProductsView returnProductsView,
            NomenclatureItem[] products = null, 
            bool[] hasMod = null)
        {
            // Выбор блюда
            if (products != null)
            {
                for (var i = 0; i < products.Length; i++)
                {
                    var product = products[i];
                    returnProductsView.lstProducts.Click(p => p.Name == product.Name);

                    // The Mod button is awaited only after a product that has a modifier.
                    if (hasMod != null && hasMod[i])
                    {
                        WaitHelper.WaitForState(
                            () => returnProductsView.btnModifier.IsEnabled,
                            "Доступна кнопка Мод [экран возврата товаров]", nameof(ClickProductItems));
                    }
                }
            }

            return TestContext.ViewManager.WaitForNavigate<IReturnProductsView>();
        }

        /// <summary>
        /// Добавить продукты в меню
        /// </summary>
        public static IReturnProductsView AddProducts(IReturnProductsView returnProductsView, NomenclatureItem[] products = null)
        {
            // Добавляем продукт
            if (products != null)
            {
                // добавляем продукт в меню
                foreach (var product in products)
                {
                    // Products are clicked by name on the menu control, not on the products list,
                    // so they are added to the return.
                    returnProductsView.ctlMenu.Click(product.Name);
                }
            }

            return TestContext.ViewManager.WaitForNavigate<IReturnProductsView>();
        }
    }
}
