using System;
using System.Diagnostics;
using Brarovo.Front.Automation.Interfaces.Views;
using RestaurantCommon = Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.ReturnProductOperations
{
    public static class OperationBindingsExtensions
    {
        /// <summary>
        /// Добавление продуктов из возвращаемого заказа в чек возврата
        /// </summary>
        /// <param name="returnProductsView">Представления возврата продуктов</param>
        /// <param name="products">Массив с добавляемыми продуктами</param>
        /// <returns>Представления возврата продуктов</returns>
        /// <exception cref="ArgumentNullException"><paramref name="returnProductsView"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IReturnProductsView AddProducts(
            this IReturnProductsView returnProductsView, 
            NomenclatureItem[] products = null)
        {
            // Only the view is checked for null; a null products array is passed on and its
            // meaning is set by RestaurantCommon.
            if (returnProductsView is null)
                throw new ArgumentNullException(nameof(returnProductsView));

            // Each method returns the return-products view, so steps can be chained on one screen.
            return RestaurantCommon.ReturnProductOperations.AddProducts(returnProductsView, products);
        }

        /// <summary>
        /// Изменение отдела
        /// </summary>
        /// <param name="returnProductsView">Представления возврата продуктов</param>
        /// <param name="department">Новый отдел</param>
        /// <returns>Представления возврата продуктов</returns>
        /// <exception cref="ArgumentNullException"><paramref name="returnProductsView"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IReturnProductsView ChangeDepartment(this IReturnProductsView returnProductsView, string department)
        {
            if (returnProductsView is null)
                throw new ArgumentNullException(nameof(returnProductsView));

            return RestaurantCommon.ReturnProductOperations.ChangeDepartment(returnProductsView, department);
        }

        /// <summary>
        /// Изменение типа заказа
        /// </summary>
        /// <param name="returnProductsView">Представления возврата продуктов</param>
        /// <param name="orderType">Тип заказа</param>
        /// <returns>Представления возврата продуктов</returns>
        /// <exception cref="ArgumentNullException"><paramref name="returnProductsView"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IReturnProductsView ChangeOrderType(this IReturnProductsView returnProductsView, string orderType)
        {
            if (returnProductsView is null)
                throw new ArgumentNullException(nameof(returnProductsView));

            return RestaurantCommon.ReturnProductOperations.ChangeOrderType(returnProductsView, orderType);
        }

        /// <summary>
        /// Изменение цены выделенного продукта
        /// </summary>
        /// <param name="returnProductsView">Представления возврата продуктов</param>
        /// <param name="price">Цена продукта</param>
        /// <returns>Представления возврата продуктов</returns>
        /// <exception cref="ArgumentNullException"><paramref name="returnProductsView"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IReturnProductsView ChangePrice(this IReturnProductsView returnProductsView, int price)
        {
            if (returnProductsView is null)
                throw new ArgumentNullException(nameof(returnProductsView));

            // The price is an int, so only whole amounts can be set through this wrapper.
            return RestaurantCommon.ReturnProductOperations.ChangePrice(returnProductsView, price);
        }

        /// <summary>
        /// Изменение налоговой системы
        /// </summary>
        /// <param name="returnProductsView">Представления возврата продуктов</param>
        /// <param name="taxationSystem">Налоговая система</param>
        /// <returns>Представления возврата продуктов</returns>
        /// <exception cref="ArgumentNullException"><paramref name="returnProductsView"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IReturnProductsView ChangeTaxationSystem(this IReturnProductsView returnProductsView, string taxationSystem)
        {
            if (returnProductsView is null)
                throw new ArgumentNullException(nameof(returnProductsView));

            return RestaurantCommon.ReturnProductOperations.ChangeTaxationSystem(returnProductsView, taxationSystem);
        }

        /// <summary>
        /// Выбор продуктов для добавления в чек возврата
        /// </summary>
        /// <param name="returnProductsView">Представления возврата продуктов</param>
        /// <param name="products">Массив с добавляемыми продуктами</param>
        /// <param name="hasMod">Массив с признаками модификаторов</param>
        /// <returns>Представления возврата продуктов</returns>
        /// <exception cref="ArgumentNullException"><paramref name="returnProductsView"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IReturnProductsView ClickProductItems(
            this IReturnProductsView returnProductsView, 
            NomenclatureItem[] products = null, 
            bool[] hasMod = null)
        {
            // products and hasMod are passed on unchanged; nothing here checks that the two arrays
            // have matching lengths.
            if (returnProductsView is null)
                throw new ArgumentNullException(nameof(returnProductsView));

            return RestaurantCommon.ReturnProductOperations.ClickProductItems(returnProductsView, products, hasMod);
        }

        /// <summary>
        /// Удаление продуктов из заказа
        /// </summary>
        /// <param name="returnProductsView">Представления возврата продуктов</param>
        /// <param name="products">Массив с добавляемыми продуктами</param>
        /// <returns>Представления возврата продуктов</returns>
        /// <exception cref="ArgumentNullException"><paramref name="returnProductsView"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IReturnProductsView DeleteProductInReturnOrder(
            this IReturnProductsView returnProductsView, 
            NomenclatureItem[] products = null)
        {
            if (returnProductsView is null)
                throw new ArgumentNullException(nameof(returnProductsView));

            // Despite the parameter text, the products given here are the ones deleted.
            return RestaurantCommon.ReturnProductOperations.DeleteProductInReturnOrder(returnProductsView, products);
        }

        /// <summary>
        /// Операции по возврату продуктов с найденным заказом
        /// </summary>
        /// <param name="pastOrdersPopup">Представления заказов прошлого дня</param>
        /// <param name="orderNumber">Номер заказа</param>
        /// <param name="returnOrder">Возвращать операцию или нет</param>
        /// <returns>Представления возврата продуктов</returns>
        /// <exception cref="ArgumentNullException"><paramref name="pastOrdersPopup"/> - <see langword="null"/>.</exception>
        [DebuggerStepThrough]
        public static IReturnProductsView OperationWithFoundOrder(
            this IPastOrdersPopup pastOrdersPopup, 
            int orderNumber, 
            bool returnOrder)
        {
            if (pastOrdersPopup is null)
                throw new ArgumentNullException(nameof(pastOrdersPopup));

            // orderNumber and returnOrder are passed on unchecked; only the popup is checked for
            // null.
            return RestaurantCommon.ReturnProductOperations.OperationWithFoundOrder(pastOrdersPopup, orderNumber, returnOrder);
        }
    }
}
