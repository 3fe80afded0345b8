/*
 * Drives the stock-control screens of a restaurant front end in automated tests: opening the
 * product stocks view, opening a product's action popup, applying cook or write-off operations,
 * and bringing a product's balance to zero. Each step clicks a control and then waits on the
 * shared TestContext.ViewManager for the next expected view. Callers must pass the view a method
 * expects and continue with the view it returns. CheckProductAndSetZero reads the popup's formula
 * text and chooses a full write-off, one cook, or repeated cooks in chunks of 999.
 */
using System;
using System.Threading;
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.StorageControlOperations;

namespace Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon
{
    internal static class StorageControlOperations
    {
        /// <summary>
        /// Works from either the stocks view or an action popup, which is closed first so the
        /// stocks view comes back. Any other view throws. The write-off-all prompt is then
        /// confirmed with OK, and the refreshed stocks view is returned.
        /// </summary>
        public static IProductStocksView WriteOffAllProducts(IView currentView)
        {
            switch (currentView)
            {
                case IProductStocksView _:
                    break;                    
                case IProductStockActionPopup productStockActionPopup:
                    productStockActionPopup.btnClose.Click();
                    break;
                default:
                    throw new ArgumentException($"Unsupported view type '{currentView.TypeName}'");
            }

            var productStockView = TestContext.ViewManager.WaitForNavigate<IProductStocksView>();
            productStockView.btnWriteoffAll.Click();
            var messageView = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
            messageView.btnOK.Click();            
            
            return TestContext.ViewManager.WaitForNavigate<IProductStocksView>();
        }

        public static IProductStockActionPopup ClickProduct(IProductStocksView stockView, string productName)
        {
            // Selects the list item whose Name exactly matches productName, and then waits for
            // that product's action popup.
            stockView.lstItems.Click(p => p.Name == productName);
            return TestContext.ViewManager.WaitForNavigate<IProductStockActionPopup>();
        }
        
        public static IProductStocksView NavigateToProductStock(IAdditionalOperationsView additionalView)        
        {
            //Открыть экран Складские операции
            additionalView.btnProductStocks.Click();
            return TestContext.ViewManager.WaitForNavigate<IProductStocksView>();
        }

        /// <summary>
        /// The formula text is asserted only when a non-empty expected value is given. Operation
        /// must be one of the four names handled below, otherwise the method throws before any
        /// amount is entered. The amount is typed as value.ToString() in the current culture.
        /// </summary>
        public static IProductStocksView SetOperationAndValueForProduct(IProductStockActionPopup productActionPopup, string operation, decimal value, string formula = "", bool printPriceTicket = false)
        {
            if (formula != "")
            {
                Assert.AreEqual(formula, productActionPopup.txtBatchesFormula.Text);
            }
            
            if (printPriceTicket)
            {
                productActionPopup.btnPrintPriceTicket.Click();
            }
            
            switch (operation)
            {
                case "Cook":
                    productActionPopup.btnCook.Click();
                    break;
                
                case "EditCook":
                    productActionPopup.btnEditCook.Click();
                    break;
                
                case "Writeoff":
                    productActionPopup.btnWriteoff.Click();
                    break;
                
                case "EditWriteoff":
                    productActionPopup.btnEditWriteoff.Click();
                    break;
                
                default:
                    throw new ArgumentException($"Unsupported operation '{operation}'");
            }
            
            productActionPopup.numAmount.SetValueSafe(value.ToString());
            productActionPopup.btnOk.Click();
            return TestContext.ViewManager.WaitForNavigate<IProductStocksView>();
        }
        
        public static IProductStocksView CheckProductAndSetZero(IProductStocksView stockView, string productName)
        {
            stockView.lstItems.Click(p => p.Name == productName);
            var productActionPopup = TestContext.ViewManager.WaitForNavigate<IProductStockActionPopup>();

            // Negative balances may be shown with the Unicode minus sign, which decimal.TryParse
            // rejects. Mapping it to an ASCII hyphen lets "−5" parse as -5.
            var replacedFormula = productActionPopup.txtBatchesFormula.Text.Replace('−', '-');

            if (!decimal.TryParse(replacedFormula, out var formula))
            {
                throw new ArgumentException($"FailedParseText '{replacedFormula}'");
            }

            // A positive balance is removed by writing off all products, starting from the open
            // popup.
            if (formula > 0)
            {
                WriteOffAllProducts(productActionPopup);
            }

            // A deficit down to -999 is offset by one cook of its absolute value, so -12 cooks 12.
            if (formula < 0 && formula >= -999)
            {
                productActionPopup.SetOperationAndValueForProduct("Cook", Math.Abs(formula));
            }

            if (formula == 0)
            {
                productActionPopup.btnClose.Click();
            }

            // Larger deficits are cooked 999 at a time. For -2500, modular starts at 2500. Two
            // loop passes cook 999 each and leave 502, which the final cook after the loop covers.
            if (formula < -999)
            {
                var modular = Math.Abs(formula);
                while (modular > 999)
                {
                    // Each cook returns to the stocks view, so the product popup is reopened when
                    // the stocks view is current. If the popup is still open, it is used as is.
                    var currentView = TestContext.ViewManager.GetCurrentView<IView>();
                    switch (currentView)
                    {
                        case IProductStocksView productStocksView:
                            productStocksView.ClickProduct(productName);
                            break;
                        case IProductStockActionPopup _:
                            break;
                        default:
                            throw new ArgumentException($"Unsupported view type '{currentView.TypeName}'");
                    }
                    
                    productActionPopup.SetOperationAndValueForProduct("Cook", 999);
                    modular -= 999;
                }

                // The popup is reopened for the remainder, which is at most 999 here.
                stockView.ClickProduct(productName);
                productActionPopup.SetOperationAndValueForProduct("Cook", Math.Abs(modular));
            }

            // Every branch ends back on the stocks view, so this wait confirms the end state
            // before returning.
            return TestContext.ViewManager.WaitForNavigate<IProductStocksView>();
        }

        public static IProductAssemblyChartPopup TryGoToProductAssemblyChartPopup(
            IProductStockActionPopup productActionPopup)
        {
            // The first click may raise a message popup. If so, it is dismissed, the code pauses
            // for TestTiming.TryTimeout seconds, and it clicks once more. A message popup still
            // showing after the retry throws instead of waiting for the chart.
            productActionPopup.btnAssemblyChart.Click();
            var currentView = TestContext.ViewManager.GetCurrentView<IView>();

            switch (currentView)
            {
                case IMessagePopup warningView:
                    warningView.btnOK.Click();
                    Thread.Sleep(TimeSpan.FromSeconds(TestTiming.TryTimeout));
                    productActionPopup.btnAssemblyChart.Click();
                    break;
            }

            currentView = TestContext.ViewManager.GetCurrentView<IView>();
            if (currentView is IMessagePopup)
            {
                throw new ArgumentException($"СurrentView is'{currentView.TypeName}'");
            }

            var currentProductAssemblyChartPopup = TestContext.ViewManager.WaitForNavigate<IProductAssemblyChartPopup>();
            return currentProductAssemblyChartPopup;
        }
    }
}
