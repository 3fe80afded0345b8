using System;
using System.Collections.Generic;
using System.Linq;

using NUnit.Framework;

using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Services;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.Extensions;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Common.FastFood
{
	/// <summary>
	/// UI helpers for quick-service orders; each step waits for the next view to appear before
	/// acting on it.
	/// </summary>
	internal static class FastFoodOperations
	{
		/// <summary>
		/// Создать новый быстрый заказ
		/// </summary>
		/// <param name="additionalOperationsView">Доп. операции</param>
		/// <returns>Представление созданного заказа</returns>
		/// <remarks>В текущей версии предполагается, что кнопка "Новый заказ" на доп. операциях заменена на кнопку "Быстрый заказ"</remarks>
		public static IOrderEditFFView CreateFastFoodOrder(IAdditionalOperationsView additionalOperationsView)
		{
			if (additionalOperationsView == null)
				throw new ArgumentNullException(nameof(additionalOperationsView));
			additionalOperationsView.btnOrder.Click();
			return TestContext.ViewManager.WaitForNavigate<IOrderEditFFView>();
		}

		/// <summary>
		/// Добавить блюда в быстрый заказ
		/// </summary>
		/// <param name="orderEditFfView">Представление ручных заказов</param>
		/// <param name="products">Коллекция блюд</param>
		/// <param name="size">Размер</param>
		/// <param name="checkSum">Вычислять итоговую сумму заказа или нет</param>
		/// <returns>Сумма добавленных блюд</returns>
		public static decimal AddProducts(IOrderEditFFView orderEditFfView, IEnumerable<NomenclatureItem> products, string size = null, bool checkSum = true)
		{
			var orderSumBefore = orderEditFfView.Model.Order.Sum;
			var sum = decimal.Zero;
			if (products != null)
			{
				foreach (var product in products)
				{
					// The count is taken before the click so the wait below can tell that this
					// click added a unit, even when the dish is already in the order.
					var amountBefore = orderEditFfView.lstOrderItems.Items.Where(p => p.Name == product.Name).OfType<IOrderProductBaseModel>().Sum(p => p.Amount);
					orderEditFfView.lstProducts.Click(product.Name, false);
					if (size != null)
					{
						// With a size set, every product opens a size chooser, and exactly one
						// item must match the size name or Single throws.
						var chooserPopup = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
						chooserPopup.lstItems.Click(chooserPopup.lstItems.Items.Single(s => s.Name == size));
					}
					if (checkSum)
					{
						WaitHelper.WaitForState(() => orderEditFfView.lstOrderItems.Items.Where(p => p.Name == product.Name).OfType<IOrderProductBaseModel>().Sum(p => p.Amount) > amountBefore,
						"Wait for amount increase", "AddProducts");
					}
					// The price is added even when checkSum is false, so the return value is the
					// list-price total, not the order's measured change.
					sum += product.Price;
				}
				if (checkSum)
				{
					// The sum is compared as a difference from the start, so a non-empty order
					// still checks correctly, e.g. 150 before plus dishes at 100 and 50 must reach
					// 300.
					WaitHelper.WaitForState(() => orderEditFfView.Model.Sum - orderSumBefore == sum,
					string.Format("Проверяем сумму блюд. Ожидаемая сумма - {0}", sum), "AddProducts");
				}
			}
			// Returns zero when products is null or empty.
			return sum;
		}
	}
}
