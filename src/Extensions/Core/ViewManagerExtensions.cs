using System;
using System.Diagnostics;
using System.Linq;

using NUnit.Framework;

using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Services;
using Brarovo.Front.Automation.Interfaces.Views;

using Brarovo.Front.Automation.Tests.Framework.Exceptions;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Core
{
    /// <summary>
    /// Методы расширений класса <see cref="IViewManager"/>
    /// </summary>
    public static class ViewManagerExtensions
    {
        /// <summary>
        /// Таймаут ожидания навигации
        /// </summary>
        private static readonly TimeSpan NavigationTimeout = TimeSpan.FromSeconds(TestTiming.ExtraCrashTimeout);

        /// <summary>
        /// Получает тип текущего представления
        /// </summary>
        /// <param name="view">Представление</param>
        /// <returns>Тип представления</returns>
        private static string GetViewType(this IView view) => view?.TypeName ?? "null";

        /// <summary>
        /// Ждет навигации к представлению заданного типа в рамках стандартного или указанного таймаута.
        /// Проверяет тип полученного представления, вызывая исключения при возникновении ошибок.
        /// </summary>
        /// <typeparam name="TView">Тип представления</typeparam>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <param name="timeout">Таймаут повторных попыток навигации</param>
        /// <param name="viewsToSkip">Представления, которые следует пропускать при ожидании, даже если их тип соответствует <typeparamref name="TView"/></param>
        /// <returns>Корректное представление требуемого типа</returns>
        /// <exception cref="ArgumentNullException">Менеджер представлений - <see langword="null"/></exception>
        /// <exception cref="UnexpectedViewException">Представление некорректного типа</exception>
        public static TView WaitForNavigate<TView>(this IViewManager viewManager, TimeSpan? timeout = null, Type[] viewsToSkip = null)
            where TView : IView
        {
            // A null manager fails here with ArgumentNullException instead of a
            // NullReferenceException deep inside the wait loop.
            if (viewManager is null)
                throw new ArgumentNullException(nameof(viewManager));

            // The name is wrapped in quotes so an empty or odd type name still stands out in the
            // assertion message.
            var expectedType = $"'{typeof(TView).Name}'";
            // With no timeout given, each wait uses the 30-second NavigationTimeout; retries stop
            // once the stopwatch passes the same span.
            var timeoutToUse = timeout ?? NavigationTimeout;

            var stopwatch = new Stopwatch();
            stopwatch.Start();

            TView currentView;
            // Without viewsToSkip the loop body runs once and its result is returned as is, null
            // included.
            do
            {
                // The cast is to TView, the only type requested; a null result passes through the
                // cast unchanged and is caught by the assertion below.
                currentView = (TView)viewManager.WaitForView(new[] { typeof(TView) }, timeoutToUse);
            }
            while (viewsToSkip is not null && (currentView is null || viewsToSkip.Contains(currentView.GetType())) && stopwatch.Elapsed < timeoutToUse);

            // GetViewType reports "null" when no view arrived, so the message stays readable on
            // timeout.
            var actualType = $"'{currentView.GetViewType()}'";
            // A skipped view still shown at the timeout fails the assertion below.
            if (currentView is not null && viewsToSkip?.Contains(currentView.GetType()) == true)
                currentView = default;

            stopwatch.Stop();

            // Failure is reported as an NUnit assertion with both type names, not as
            // UnexpectedViewException, despite the XML remark.
            Assert.NotNull(
                currentView,
                $"Navigation error. View with type {expectedType} expected. Actual type: {actualType}");

            return currentView;
        }

        /// <summary>
        /// Ожидает отображения одного из представлений с указанными типами, выводя соответствующие сообщения.
        /// </summary>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <param name="targetTypes">Целевые типы представлений</param>
        /// <param name="timeout">Таймаут повторных попыток навигации</param>
        /// <exception cref="ArgumentNullException"><paramref name="viewManager"/>- <see langword="null"/>.</exception>
        /// <exception cref="UnexpectedViewException">Ожидаемое представление некорректного типа, экран заблокирован или отображается сообщение.</exception>
        public static IView WaitForNavigate(this IViewManager viewManager, Type[] targetTypes, TimeSpan? timeout = null)
        {
            // The null check covers only the manager; a null targetTypes throws later, from
            // Select.
            if (viewManager is null)
                throw new ArgumentNullException(nameof(viewManager));

            // The names are joined with "|", for example "ILoginView|IWithLockBaseView", for the
            // failure message.
            var expectedTypes = string.Join("|", targetTypes.Select(p => p.Name));
            var timeoutToUse = timeout ?? NavigationTimeout;

            var stopwatch = new Stopwatch();
            stopwatch.Start();

            // The manager returns whichever of the target types shows first, so callers must
            // switch on the actual type.
            var currentView = viewManager.WaitForView(targetTypes, timeoutToUse);
            var actualType = $"'{currentView.GetViewType()}'";

            stopwatch.Stop();

            // Unlike the generic overload, this one waits once and never retries.
            Assert.NotNull(
                currentView,
                $"Navigation error. View with type {expectedTypes} expected. Actual type: {actualType} ");

            return currentView;
        }

        /// <summary>
        /// Вызывает <see cref="IViewManager.WaitForView(Type[], TimeSpan, TimeSpan)"/>, при этом вместо списка принимает типы как параметры, 
        /// выводя соответствующие сообщения.
        /// При каждом следующем объявлении TView*(перечислении типов представлений, которые будут признаны закрытыми) - повторяет предыдущие и добавляет новый тип.
        /// </summary>
        /// <typeparam name="TView1">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView2">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <param name="timeout">Таймаут повторных попыток навигации</param>
        /// <exception cref="ArgumentNullException"><paramref name="viewManager"/>- <see langword="null"/>.</exception>
        public static IView WaitForNavigate<TView1, TView2>(this IViewManager viewManager, TimeSpan? timeout = null)
            where TView1 : IView
            where TView2 : IView
        {
            // The type parameters are listed in declaration order and passed to the array overload
            // unchanged; the 3- to 6-type overloads below follow the same pattern.
            return WaitForNavigate(viewManager,
                new Type[]
                {
                    typeof(TView1),
                    typeof(TView2)
                },
                timeout);
        }

        /// <summary>
        /// Вызывает <see cref="IViewManager.WaitForView(Type[], TimeSpan, TimeSpan)"/>, при этом вместо списка принимает типы как параметры, 
        /// выводя соответствующие сообщения.
        /// При каждом следующем объявлении TView*(перечислении типов представлений, которые будут признаны закрытыми) - повторяет предыдущие и добавляет новый тип.
        /// </summary>
        /// <typeparam name="TView1">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView2">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView3">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <param name="timeout">Таймаут повторных попыток навигации</param>
        /// <exception cref="ArgumentNullException"><paramref name="viewManager"/>- <see langword="null"/>.</exception>
        public static IView WaitForNavigate<TView1, TView2, TView3>(this IViewManager viewManager, TimeSpan? timeout = null)
            where TView1 : IView
            where TView2 : IView
            where TView3 : IView
        {
            return WaitForNavigate(viewManager,
                new Type[]
                {
                    typeof(TView1),
                    typeof(TView2),
                    typeof(TView3)
                },
                timeout);
        }

        /// <summary>
        /// Вызывает <see cref="IViewManager.WaitForView(Type[], TimeSpan, TimeSpan)"/>, при этом вместо списка принимает типы как параметры, 
        /// выводя соответствующие сообщения.
        /// При каждом следующем объявлении TView*(перечислении типов представлений, которые будут признаны закрытыми) - повторяет предыдущие и добавляет новый тип.
        /// </summary>
        /// <typeparam name="TView1">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView2">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView3">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView4">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <param name="timeout">Таймаут повторных попыток навигации</param>
        /// <exception cref="ArgumentNullException"><paramref name="viewManager"/>- <see langword="null"/>.</exception>
        public static IView WaitForNavigate<TView1, TView2, TView3, TView4>(this IViewManager viewManager, TimeSpan? timeout = null)
            where TView1 : IView
            where TView2 : IView
            where TView3 : IView
            where TView4 : IView
        {
            return WaitForNavigate(viewManager,
                new Type[]
                {
                    typeof(TView1),
                    typeof(TView2),
                    typeof(TView3),
                    typeof(TView4)
                },
                timeout);
        }

        /// <summary>
        /// Вызывает <see cref="IViewManager.WaitForView(Type[], TimeSpan, TimeSpan)"/>, при этом вместо списка принимает типы как параметры, 
        /// выводя соответствующие сообщения.
        /// При каждом следующем объявлении TView*(перечислении типов представлений, которые будут признаны закрытыми) - повторяет предыдущие и добавляет новый тип.
        /// </summary>
        /// <typeparam name="TView1">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView2">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView3">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView4">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView5">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <param name="timeout">Таймаут повторных попыток навигации</param>
        /// <exception cref="ArgumentNullException"><paramref name="viewManager"/>- <see langword="null"/>.</exception>
        public static IView WaitForNavigate<TView1, TView2, TView3, TView4, TView5>(this IViewManager viewManager, TimeSpan? timeout = null)
            where TView1 : IView
            where TView2 : IView
            where TView3 : IView
            where TView4 : IView
            where TView5 : IView
        {
            return WaitForNavigate(viewManager,
                new Type[]
                {
                    typeof(TView1),
                    typeof(TView2),
                    typeof(TView3),
                    typeof(TView4),
                    typeof(TView5)
                },
                timeout);
        }

        /// <summary>
        /// Вызывает <see cref="IViewManager.WaitForView(Type[], TimeSpan, TimeSpan)"/>, при этом вместо списка принимает типы как параметры, 
        /// выводя соответствующие сообщения.
        /// При каждом следующем объявлении TView*(перечислении типов представлений, которые будут признаны закрытыми) - повторяет предыдущие и добавляет новый тип.
        /// </summary>
        /// <typeparam name="TView1">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView2">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView3">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView4">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView5">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <typeparam name="TView6">Тип представления, закрытие которого будет ожидаться</typeparam>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <param name="timeout">Таймаут повторных попыток навигации</param>
        /// <exception cref="ArgumentNullException"><paramref name="viewManager"/>- <see langword="null"/>.</exception>
        public static IView WaitForNavigate<TView1, TView2, TView3, TView4, TView5, TView6>(this IViewManager viewManager, TimeSpan? timeout = null)
            where TView1 : IView
            where TView2 : IView
            where TView3 : IView
            where TView4 : IView
            where TView5 : IView
            where TView6 : IView
        {
            return WaitForNavigate(viewManager,
                new Type[]
                {
                    typeof(TView1),
                    typeof(TView2),
                    typeof(TView3),
                    typeof(TView4),
                    typeof(TView5),
                    typeof(TView6)
                },
                timeout);
        }

        /// <summary>
        /// Переходит к представлению дополнительного меню от полученного в параметре или 
        /// из <see cref="ICommonBaseView"/> или <see cref="IDeliveryEditView"/>, 
        /// если представление дополнительного меню не задано.
        /// </summary>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <param name="fromView">Представление, откуда следует перейти к представлению дополнительного меню</param>
        /// <param name="timeout">Таймаут повторных попыток навигации</param>
        /// <returns>Представление дополнительного меню</returns>
        /// <exception cref="ArgumentNullException"><paramref name="viewManager"/>- <see langword="null"/>.</exception>
        /// <exception cref="UnexpectedViewException">текущее представление не является представлением дополнительного меню и не знает, как попасть в представление дополнительного меню.</exception>
        public static IAdditionalOperationsView ForceNavigateToAdditionalOperationsView(this IViewManager viewManager, IView fromView = null, TimeSpan? timeout = null)
        {
            if (viewManager is null)
                throw new ArgumentNullException(nameof(viewManager));

            var stopwatch = new Stopwatch();
            stopwatch.Start();

            // A given fromView is used as is, with no wait; otherwise the method waits for any of
            // the three views from which the menu can be reached.
            var currentView = fromView ?? viewManager.WaitForNavigate<
                IAdditionalOperationsView,
                ICommonBaseView,
                IDeliveryEditView
            >(timeout);

            // The order of cases matters if a view implements more than one interface: the menu
            // itself is matched first, so no navigation happens when it is already open.
            var additionalView = currentView switch
            {
                null => throw new UnexpectedViewException(),

                IAdditionalOperationsView view => view,

                ICommonBaseView baseView => baseView.GoToAdditionalOperationsView(),

                IDeliveryEditView deliveryEditView => deliveryEditView.GoToAdditionalOperationsView(),

                _ => throw new UnexpectedViewException(currentView)
            };

            stopwatch.Stop();

            return additionalView;
        }

        /// <summary>
        /// Переходит к представлению входа и блокирует экран при необходимости.
        /// </summary>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <returns>Представление входа</returns>
        /// <exception cref="ArgumentNullException"><paramref name="viewManager"/>- <see langword="null"/>.</exception>
        /// <exception cref="UnexpectedViewException">текущее представление не является представлением входа и не имеет возможности заблокировать экран.</exception>
        public static ILoginView ForceNavigateToLoginView(this IViewManager viewManager)
        {
            if (viewManager is null)
                throw new ArgumentNullException(nameof(viewManager));

            var stopwatch = new Stopwatch();
            stopwatch.Start();

            // The lock screen is reached only from views that offer locking; any other view makes
            // the wait fail its assertion after the timeout.
            var currentView = viewManager.WaitForNavigate<ILoginView, IWithLockBaseView>();

            var loginView = currentView switch
            {
                null => throw new UnexpectedViewException(),

                ILoginView view => view,

                IWithLockBaseView baseView => baseView.LockScreen(),

                _ => throw new UnexpectedViewException(currentView)
            };

            stopwatch.Stop();

            return loginView;
        }

        /// <summary>
        /// Переходит к представлению с заказами в разрезе официантов.
        /// </summary>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <returns>Представление заказов в разрезе официантов.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="viewManager"/>- <see langword="null"/>.</exception>
        /// <exception cref="UnexpectedViewException">текущее представление не является представлением заказов в разрезе официантов или одним из представлений, из которых можно туда попасть, и не знает, как перейти к представлению заказов в разрезе официантов.</exception>
        public static IOrdersByWaiterView ForceNavigateToOrdersByWaiterView(this IViewManager viewManager)
        {
            if (viewManager is null)
                throw new ArgumentNullException(nameof(viewManager));

            var stopwatch = new Stopwatch();
            stopwatch.Start();

            // The current view is read without waiting, so a view still loading goes through the
            // menu path instead of being returned directly.
            var currentView = viewManager.GetCurrentView<IView>();

            IOrdersByWaiterView ordersView;
            if (currentView is IOrdersByWaiterView view)
            {
                ordersView = view;
            }
            else
            {
                // The orders button can open any of three list views, depending on the screen last
                // shown, so all three are awaited.
                viewManager.ForceNavigateToAdditionalOperationsView().btnOrders.Click();

                var primaryView = viewManager.WaitForNavigate<
                    IOrdersByWaiterView,
                    IOrdersByAllTablesView,
                    ISectionSchemaView
                >();

                ordersView = primaryView switch
                {
                    null => throw new UnexpectedViewException(),

                    IOrdersByWaiterView waiterView => waiterView,

                    IOrdersByAllTablesView allTablesView => SwitchToByWaiters(allTablesView),

                    ISectionSchemaView sectionSchemaView => SwitchToByWaiters(sectionSchemaView),

                    _ => throw new UnexpectedViewException(primaryView)
                };
            }

            stopwatch.Stop();

            return ordersView;

            // Both list views share btnByWaiters through IPrimaryViewBaseView, so one helper
            // serves both cases.
            IOrdersByWaiterView SwitchToByWaiters(IPrimaryViewBaseView primaryViewBase)
            {
                primaryViewBase.btnByWaiters.Click();
                return viewManager.WaitForNavigate<IOrdersByWaiterView>();
            }
        }

        /// <summary>
        /// Переходит к представлению заказов с редактированием заказа в требуемом слоте официанта.
        /// </summary>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <param name="isReserveView">Признак: заказ во вкладке брони или нет</param>
        /// <param name="waiterName">Имя официанта. Если <see langword="null"/>, используется первый официант.</param>
        /// <param name="slot">Номер слота официанта.</param>
        /// <param name="section">Название секции (не используется).</param>
        /// <returns>Представление заказа или представление оплаты</returns>
        /// <exception cref="UnexpectedViewException">текущее представление не является представлением заказов в разрезе официантов или представлением, из которого можно туда попасть.</exception>
        public static IView NavigateToOrderByWaiter(this IViewManager viewManager, bool isReserveView = false, string waiterName = null, int slot = 0,
            string section = null)
        {
            // No null check on viewManager here, so a null manager gives a NullReferenceException.
            var currentView = viewManager.GetCurrentView<IView>();
            switch (currentView)
            {
                // The cases are checked in order, so a view matching more than one interface takes
                // the first branch listed.
                case IOrdersByWaiterView _:
                    break;

                case IPrimaryViewBaseView primaryViewBase:
                    primaryViewBase.btnByWaiters.Click();
                    break;

                // The reserves list cannot switch to waiters directly, so the path goes through
                // the section schema.
                case IReservesListView reservesListView:
                    reservesListView.btnSectionSchema.Click();
                    viewManager.WaitForNavigate<ISectionSchemaView>().btnByWaiters.Click();
                    break;

                case IAdditionalOperationsView view:
                    view.btnOrders.Click();
                    viewManager.WaitForNavigate<IPrimaryViewBaseView>().btnByWaiters.Click();
                    break;

                case ICommonBaseView view:
                    view.btnAdditional.Click();
                    viewManager.WaitForNavigate<IAdditionalOperationsView>().btnOrders.Click();
                    viewManager.WaitForNavigate<IPrimaryViewBaseView>().btnByWaiters.Click();
                    break;

                default:
                    throw new UnexpectedViewException();
            }

            // This step expects the reserves list to be showing after the switch above; otherwise
            // the wait fails its assertion.
            if (isReserveView)
            {
                viewManager.WaitForNavigate<IReservesListView>().btnSectionSchema.Click();
                viewManager.WaitForNavigate<ISectionSchemaView>().btnByWaiters.Click();
            }

            var ordersByWaiterView = viewManager.WaitForNavigate<IOrdersByWaiterView>();

            if (waiterName != null)
            {
                // The waiter group is picked by exact name; when no name is given, the group
                // already selected is kept.
                ordersByWaiterView.lstSlotGroups.Click(w => w.WaiterName == waiterName);
            }

            // slot is a zero-based index into the shown slots; an out-of-range value throws from
            // the Items indexer.
            ordersByWaiterView.lstSlots.Click(ordersByWaiterView.lstSlots.Items[slot]);

            // Opening a slot can lead to order editing or to payment, depending on the order's
            // state.
            return viewManager.WaitForNavigate<IOrderEditView, IPaymentView>();
        }

        /// <summary>
        /// Переходит к представлению списка доставок.
        /// </summary>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <returns>Представление списка доставок</returns>
        public static IDeliveriesListView NavigateToDeliveriesListView(this IViewManager viewManager)
        {
            // Unlike the Force variant, this always goes through the additional menu, even when
            // the deliveries list is already open.
            viewManager.ForceNavigateToAdditionalOperationsView().btnDelivery.Click();
            return viewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// Переходит к представлению списка доставок от полученного извне или дополнительного меню.
        /// </summary>
        /// <param name="viewManager">Менеджер представлений, предоставляющий доступ к текущему активному представлению в приложении</param>
        /// <returns>Представление списка доставок</returns>
        /// <exception cref="ArgumentNullException"><paramref name="viewManager"/>- <see langword="null"/>.</exception>
        /// <exception cref="UnexpectedViewException">текущее представление не является представлением списка доставок.</exception>
        public static IDeliveriesListView ForceNavigateToDeliveriesListView(this IViewManager viewManager)
        {
            if (viewManager is null)
                throw new ArgumentNullException(nameof(viewManager));

            var stopwatch = new Stopwatch();
            stopwatch.Start();

            // An already open deliveries list is returned without any clicks.
            var currentView = viewManager.GetCurrentView<IView>();

            IDeliveriesListView deliveryView;
            if (currentView is IDeliveriesListView view)
            {
                deliveryView = view;
            }
            else
            {
                viewManager.ForceNavigateToAdditionalOperationsView().btnDelivery.Click();
                deliveryView = viewManager.WaitForNavigate<IDeliveriesListView>();
            }

            stopwatch.Stop();

            return deliveryView;
        }
    }
}
