/*
 * Navigation helpers that click a button on the current view and then block on
 * TestContext.ViewManager.WaitForNavigate until the expected view appears, returning that view.
 * Only GoBack lets the caller pick the target view type; the other helpers fix it.
 */
using System;
using Brarovo.Front.Automation.Interfaces.Views;
namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Core
{
	public static class NavigationExtensions
	{
		public static TView GoBack<TView>(this IWithBackBaseView view)
			where TView : IView
		{
			

            if (view == null)
                throw new ArgumentNullException(nameof(view));

            view.btnBack.Click();
			return TestContext.ViewManager.WaitForNavigate<TView>();
		}

		public static ILoginView LockScreen(this IWithLockBaseView view)
		{
            if (view == null)
                throw new ArgumentNullException(nameof(view));

            view.btnLock.Click();
			return TestContext.ViewManager.WaitForNavigate<ILoginView>();
		}

		public static IAdditionalOperationsView GoToAdditionalOperationsView(this ICommonBaseView view)
		{
			if(view == null)
				throw new ArgumentNullException(nameof(view));
			
			view.btnAdditional.Click();
			return TestContext.ViewManager.WaitForNavigate<IAdditionalOperationsView>();
		}
		
		public static IAdditionalOperationsView GoToAdditionalOperationsView(this IDeliveryEditView view)
		{
			if(view == null)
				throw new ArgumentNullException(nameof(view));
			
			// While the delivery-data edit switch is active, additional operations are reached
			// through btnAdditionalOrder; otherwise through btnAdditional.
			if(view.btnSwitchToDeliveryDataEditOpened.IsActive)
			{
				view.btnAdditionalOrder.Click();
			}
			else
			{
				view.btnAdditional.Click();
			}
			
			return TestContext.ViewManager.WaitForNavigate<IAdditionalOperationsView>();
		}
	}
}
