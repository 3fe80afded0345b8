/*
 * Drives the order and delivery editing screens to put pizzas into an order and to apply common
 * pizza modifiers through the compound item popup. AddPizza clicks a pizza in the product list and
 * can split it with a second pizza. It then confirms the popup and, unless told not to, waits
 * until the pizza's amount and the order total have grown, and can then print or issue a
 * precheque. AddPizzaCommonModifiers opens the pizza builder from either editing view and picks a
 * modifier group per pizza. Both rely on TestContext for logging and for waiting until the popup
 * appears.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Exceptions;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Common.PizzaCommon
{
    /// <summary>
    /// Holds only static helpers, so instances carry no state.
    /// </summary>
    internal class PizzaCommonOperations
    {
        /// <summary>
        /// Addins a pizza to an order.
        /// </summary>
        /// <param name="orderEditView"> Order edit view. </param>
        /// <param name="pizza"> Pizza to add. </param>
        /// <param name="size"> Pizza size. </param>
        /// <param name="noCheckSum"> Block sum checkbox. </param>
        /// <param name="print"> Print the bills when true. </param>
        /// <param name="precheque"> Precheque. </param>
        /// <param name="split"> Split pizza. </param>
        /// <param name="secondPizza"> For split. </param>
        /// <returns> The pizza sum. </returns>
        public static decimal AddPizza(IOrderEditView orderEditView, NomenclatureItem pizza, string size = null,
            bool noCheckSum = false, bool print = false, bool precheque = false, bool split = false,
            NomenclatureItem secondPizza = null)
        {
            // The total and the pizza amount are read before the click so that the later waits
            // have a baseline to compare against.
            var orderSumBefore = orderEditView.Model.Sum;
            var amountBefore = GetAmount(pizza);
            // Sums Amount over order lines whose name equals the item's name and whose model is an
            // IOrderProductBaseModel; other lines are ignored, and no match gives zero.
            decimal GetAmount(NomenclatureItem item)
            {
                return orderEditView.lstOrderItems.Items.Where(p => p.Name == item.Name).OfType<IOrderProductBaseModel>()
                    .Sum(p => p.Amount);
            };

            TestContext.LogService.Info("Adding pizza " + pizza.Name);
            orderEditView.lstProducts.Click(pizza.Name);

            // The product click is expected to open the compound item popup, and every step up to
            // the OK click works inside it.
            var compoundOrderItemEditPopup = TestContext.ViewManager.WaitForNavigate<ICompoundOrderItemEditPopup>();

            // Both conditions are evaluated, and splitting happens only when a second pizza is
            // given and split is true. Choosing the same pizza for both halves just confirms the
            // split as it stands.
            if (secondPizza != null & split)
            {
                compoundOrderItemEditPopup.btnSplit.Click();
                if (pizza == secondPizza)
                {
                    compoundOrderItemEditPopup.btnOk.Click();
                }
                else
                {
                    // The second half is replaced by picking secondPizza among the replacement
                    // products under "NotPrimary".
                    compoundOrderItemEditPopup.ctlCompoundItemComponentSecond.ReplacementProducts
                    .Click("NotPrimary", secondPizza.Name);
                    compoundOrderItemEditPopup.btnOk.Click();
                }                
            }
            
            if (!noCheckSum)
            {
                // The amount wait runs before the OK click below, with the popup still open unless
                // the split branch has closed it.
                WaitHelper.WaitForState(() => GetAmount(pizza) > amountBefore, "Wait for amount increase");
            } 
            decimal sum = 0;
            // Example: a pizza priced 500 added to an order of 1200 makes the sum wait below hold
            // once the order sum reaches 1700. Only pizza.Price is counted, also when a different
            // second pizza is chosen in split mode.
            sum = sum + pizza.Price;
            // The split branch has already pressed OK.
            if (secondPizza == null | !split)
                compoundOrderItemEditPopup.btnOk.Click();

            if (!noCheckSum)
            {
                WaitHelper.WaitForState(() => orderEditView.Model.Sum - orderSumBefore == sum,
                    $"Проверяем сумму блюд. Ожидаемая сумма - {sum}");
            }

            if (print)
            {
                orderEditView.btnPrint.Click();
            }

            if (precheque)
            {
                orderEditView.btnPrecheque.Click();
                // The precheque counts as done once the order state becomes Check.
                WaitHelper.WaitForState(() => orderEditView.Model.State == Interfaces.Data.TableServiceState.Check, "Ожидаем нажатия кнопки Пречек на экране редактирования заказа ");
            }

            // Returns the expected price increase, whether or not it was checked.
            return sum;
        }
        // Добавляет в текущий заказ общие модификаторы пицц
        public static void AddPizzaCommonModifiers(IView currentView, Dictionary<NomenclatureItem, NomenclatureModifiersGroup> modifiers, bool print = false)
        {
            TestContext.LogService.Info("Вызван метод AddPizzaCommonModifiers");
            // A null dictionary makes the method do nothing after the log line.
            if (modifiers != null)
            {
                switch (currentView)
                {
                    case IOrderEditView orderEditView:
                        orderEditView.btnPizzaBuilder.Click();
                        var compoundOrderItemEditPopup = TestContext.ViewManager.WaitForNavigate<ICompoundOrderItemEditPopup>();

                        // The dictionary key is the pizza and its value the modifier group, so
                        // each pizza gets at most one group per call.
                        foreach (var pizza in modifiers)
                        {
                            compoundOrderItemEditPopup.lstCommonModifiers.Click(pizza.Value.Name, pizza.Key.Name);
                            TestContext.LogService.Info("Добавлен общий модификатор для пиццы " + pizza.Value.Name);
                        }

                        compoundOrderItemEditPopup.btnOk.Click();
                        break;

                    case IDeliveryEditView deliveryEditView:
                        deliveryEditView.btnPizzaBuilder.Click();
                        var deliveryCompoundOrderItemEditPopup = TestContext.ViewManager.WaitForNavigate<ICompoundOrderItemEditPopup>();

                        foreach (var pizza in modifiers)
                        {
                            // As for orders, the group name first and the pizza name second.
                            deliveryCompoundOrderItemEditPopup.lstCommonModifiers.Click(pizza.Value.Name, pizza.Key.Name);
                            TestContext.LogService.Info("Добавлен общий модификатор для пиццы " + pizza.Value.Name);
                        }

                        deliveryCompoundOrderItemEditPopup.btnOk.Click();
                        break;

                    default:
                        // Any view other than the order or delivery edit view is rejected before
                        // anything is clicked.
                        throw new System.ArgumentException($"Unsupported view type '{currentView.TypeName}'");
                }
            }
        }
    }
}
