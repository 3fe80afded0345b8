/*
 * Adds open-price dishes to an order and edits an open-price dish's price and comment through its
 * edit popup. AddOpenPriceProduct clicks products and group modifiers and can set a weight. It
 * checks that the order total grew by the sum of their test-data prices, then returns the
 * open-price popup that appears. EditOpenPrice fills that popup, confirms or cancels it, and
 * returns to the order screen. ChangeOpenPriceDishCommentOnVirtualKeyboard covers the on-screen
 * keyboard path for the comment.
 */
using System.Collections.Generic;

using NUnit.Framework;

using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

using Brarovo.Front.Automation.Tests.Framework.Extensions.Controls;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon
{
    /// <summary>
    /// Операции с открытой ценой
    /// </summary>
    internal static class OpenPriceOperations
    {
        /// <summary>
        /// Установить цену открытого блюда
        /// </summary>
        public static IOpenPriceEditPopup AddOpenPriceProduct(
            IOrderEditView orderEditView,
            List<NomenclatureItem> products = null,
            List<NomenclatureItem> groupModifiers = null,
            decimal weight = decimal.Zero,
            bool noCheckSum = false)
        {
            // The order total is read first, so with no products given the sum check compares the
            // modifiers' sum with the change in the total.
            var orderSumBeforeProduct = orderEditView.Model.Sum;
            // Collects the expected increase of the order total from the test-data prices of
            // products and modifiers.
            var productsSum = decimal.Zero;

            // Добавляем продукт
            if (products != null)
            {
                orderSumBeforeProduct = orderEditView.Model.Sum;

                // добавляем продукт в меню
                foreach (var product in products)
                {
                    orderEditView.lstProducts.Click(product.Name);
                    // открытая цена из тест. данных
                    productsSum += product.Price;
                }
            }

            // Добавляем модификаторы к блюду
            if (groupModifiers != null)
            {
                // Each modifier waits afresh for the group modifier popup, so one popup is
                // expected per modifier, in list order.
                for (var i = 0; i < groupModifiers.Count; i++)
                {
                    // добавляем модификатор в меню
                    TestContext.ViewManager.WaitForNavigate<IGroupModifierPopup>().lstModifiers.Click(model => model.Name == groupModifiers[i].Name);
                    productsSum += groupModifiers[i].Price;
                }
            }

            // Устанавливаем считанный с кассы вес
            if (weight != decimal.Zero)
            {
                // Passing null as the view leaves SetAmount to act on the current screen. A weight
                // of zero means no weight is entered.
                CommonOperations.SetAmount(null, weight.ToString());
            }

            // Проверка изменения в сумме блюда
            if (!noCheckSum)
            {
                // Example: a total of 100 before, products priced 50 and a modifier priced 10 give
                // an expected 60, so the total must read 160 at this point.
                Assert.AreEqual(productsSum, orderEditView.Model.Sum - orderSumBeforeProduct, "Проверка суммы блюд.");
            }

            // The open-price popup is awaited only after the sum check, so a failed check stops
            // the test before the popup is used.
            return TestContext.ViewManager.WaitForNavigate<IOpenPriceEditPopup>();
        }

        /// <summary>
        /// Opens the edit popup from the order screen only when an order view is passed. With any
        /// other view, the popup is assumed to be showing already. A zero price or a null comment
        /// leaves that field untouched.
        /// </summary>
        public static IOrderEditView EditOpenPrice(IView view, decimal openPrice = decimal.Zero,
            string comment = null, bool deleteComment = false, bool cancelOpenPrice = false)
        {
            if (view is IOrderEditView)
                TestContext.ViewManager.WaitForNavigate<IOrderEditView>().btnEditProductOpenPrice.Click();

            var editOpenPricePopup = TestContext.ViewManager.WaitForNavigate<IOpenPriceEditPopup>();

            // Ввести открытую цену
            if (openPrice != decimal.Zero)
            {
                editOpenPricePopup.numPrice.Value = openPrice.ToString();
            }
            // Ввести комментарий
            if (comment != null)
            {
                // Unchecking the keyboard box lets the comment be written straight into the text
                // field instead of through the on-screen keyboard.
                editOpenPricePopup.chkKeyboard.IsChecked = false;
                editOpenPricePopup.txtComment.Text = comment;
            }
            // Удалить комментарий на блюде с цено
            if (deleteComment)
            {
                editOpenPricePopup.btnDelete.Click();
            }

            // Подтверждение или отмена операции?
            if (cancelOpenPrice)
            {
                // Either button is expected to lead back to the order screen, which is awaited and
                // returned.
                editOpenPricePopup.btnCancel.Click();
            }
            else
            {
                editOpenPricePopup.btnOk.Click();
            }

            return TestContext.ViewManager.WaitForNavigate<IOrderEditView>();
        }

        public static void ChangeOpenPriceDishCommentOnVirtualKeyboard(IOrderEditView orderEditView, string comment)
        {
            orderEditView.btnEditProductOpenPrice.Click();
            var openPriceEdit = TestContext.ViewManager.WaitForNavigate<IOpenPriceEditPopup>();
            // With the box checked, the Comment button opens the virtual keyboard popup, so the
            // text goes through that popup instead of the text field used by EditOpenPrice.
            openPriceEdit.chkKeyboard.IsChecked = true;
            openPriceEdit.btnComment.Click();
            TestContext.ViewManager.WaitForNavigate<IKeyboardPopup>().InsertTextOnPopKeyboard(comment);
            openPriceEdit.btnOk.Click();
        }
    }
}
