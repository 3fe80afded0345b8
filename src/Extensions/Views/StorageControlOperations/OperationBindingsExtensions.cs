using Brarovo.Front.Automation.Interfaces.Views;
using RestaurantCommon = Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using System;
using System.Diagnostics;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.StorageControlOperations
{
    public static class OperationBindingsExtensions
    {
        /// <summary>
        /// Проверка товара на складе и ввод нулевого значения
        /// </summary>
        /// <param name="stockView">Представления экрана остатков продуктов</param>
        /// <param name="productName">Название расходного продукта</param>
        /// <returns>Представление экрана остатков продуктов</returns>
        /// <exception cref="ArgumentNullException"><paramref name="stockView"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IProductStocksView CheckProductAndSetZero(this IProductStocksView stockView, string productName)
        {
            // Each wrapper checks only its view argument for null; the other arguments are passed
            // on to RestaurantCommon unchecked.
            if (stockView is null)
                throw new ArgumentNullException(nameof(stockView));

            // The wrappers carry DebuggerStepThrough, so the debugger steps over them into the
            // shared steps.
            return RestaurantCommon.StorageControlOperations.CheckProductAndSetZero(stockView, productName);
        }

        /// <summary>
        /// Нажатие на одно из других расходные продуктов
        /// </summary>
        /// <param name="stockView">Представления экрана остатков продуктов</param>
        /// <param name="productName">Название расходного продукта</param>
        /// <returns>Представление экрана действия над одним продуктом</returns>
        /// <exception cref="ArgumentNullException"><paramref name="stockView"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IProductStockActionPopup ClickProduct(this IProductStocksView stockView, string productName)
        {
            if (stockView is null)
                throw new ArgumentNullException(nameof(stockView));

            return RestaurantCommon.StorageControlOperations.ClickProduct(stockView, productName);
        }

        /// <summary>
        /// Нажатие на "Остатки расходных продуктов" в вызванном окне операций - переход на экран
        /// </summary>
        /// <param name="additionalView">Представление операций</param>
        /// <returns>Представления экрана остатков продуктов</returns>
        /// <exception cref="ArgumentNullException"><paramref name="additionalView"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IProductStocksView NavigateToProductStock(this IAdditionalOperationsView additionalView)
        {
            if (additionalView is null)
                throw new ArgumentNullException(nameof(additionalView));

            return RestaurantCommon.StorageControlOperations.NavigateToProductStock(additionalView);
        }

        /// <summary>
        /// Выполнение над выбранным продуктом операции писания и введения имеющегося значения
        /// </summary>
        /// <param name="productActionPopup">Представления действия над одним выбранным продуктом</param>
        /// <param name="operation">Операция</param>
        /// <param name="value">Значение</param>
        /// <param name="formula">Формула</param>
        /// <param name="printPriceTicket">Признак печати хенд-тикета с актом несоответствия</param>
        /// <returns>Представления экрана остатков продуктов</returns>
        /// <exception cref="ArgumentNullException"><paramref name="productActionPopup"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IProductStocksView SetOperationAndValueForProduct(this IProductStockActionPopup productActionPopup, string operation, decimal value, string formula = "", bool printPriceTicket = false)
        {
            if (productActionPopup is null)
                throw new ArgumentNullException(nameof(productActionPopup));

            // formula defaults to an empty string and printPriceTicket to false; both are passed
            // on unchanged.
            return RestaurantCommon.StorageControlOperations.SetOperationAndValueForProduct(productActionPopup, operation, value, formula, printPriceTicket);
        }

        /// <summary>
        /// Попытка перейти к экрану карты сборки продукта из попапа действия над продуктом
        /// </summary>
        /// <param name="productActionPopup">Представления действия над одним выбранным продуктом</param>
        /// <returns>Представление окна карты сборки продукта</returns>
        /// <exception cref="ArgumentNullException"><paramref name="productActionPopup"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IProductAssemblyChartPopup TryGoToProductAssemblyChartPopup(this IProductStockActionPopup productActionPopup)
        {
            if (productActionPopup is null)
                throw new ArgumentNullException(nameof(productActionPopup));

            // The name implies the chart may not open; what is returned then depends on
            // RestaurantCommon.
            return RestaurantCommon.StorageControlOperations.TryGoToProductAssemblyChartPopup(productActionPopup);
        }

        /// <summary>
        /// Списать все продукты
        /// </summary>
        /// <param name="currentView">Текущее представление</param>
        /// <returns>Представление остатков продуктов склада </returns>
        /// <exception cref="ArgumentNullException"><paramref name="currentView"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IProductStocksView WriteOffAllProducts(this IProductStocksView currentView)
        {
            if (currentView is null)
                throw new ArgumentNullException(nameof(currentView));

            // The stocks view is passed in and a stocks view is returned, so calls can be chained.
            return RestaurantCommon.StorageControlOperations.WriteOffAllProducts(currentView);
        }
    }
}
