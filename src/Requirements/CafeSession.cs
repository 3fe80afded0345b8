/*
 * Drives the Front UI to open and close cafe sessions for a user, always starting from the
 * personal session view that PersonalSession.OpenPersonalSession returns. OpenCafeSession keeps
 * opening sessions until the model reports none closed. Each pass clicks the open button, picks
 * the first entry of a chooser when more than one session is closed, and runs the two-step open
 * wizard in OpenCafeSessionCore. The fast-food variant opens at most one session and ends on the
 * order edit view. CloseCafeSession walks the close wizard, acting on each step the view model
 * reports, until a common or additional operations view appears. All UI access goes through the
 * static TestContext, so it must be initialized first.
 */
using NUnit.Framework;

using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Exceptions;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.TestData;

using System;

namespace Brarovo.Front.Automation.Tests.Framework.Requirements
{
    public static class CafeSession
    {
        /// <summary>
        /// Open full CafeSession.
        /// </summary>
        /// <param name="user">CafeSession Operation user</param>
        /// <returns>View that is expected to be displayed when function returns.</returns>
        public static IAdditionalOperationsView OpenCafeSession(User user)
        {
            // A null user is rejected before any click, so no half-finished navigation is left
            // behind.
            if (user == null)
                throw new ArgumentNullException(nameof(user));

            var view = PersonalSession.OpenPersonalSession(user);

            Assert.NotNull(view, nameof(view));
            Assert.NotNull(view.Model, "model");

            // Each pass opens one session and waits for the count to drop by exactly one. With 3
            // closed sessions the passes see 3, 2 and 1, and the loop ends at 0.
            while (view.Model.ClosedSessionsCount > 0)
            {
                var prevClosedSessionsCount = view.Model.ClosedSessionsCount;
                // The count is read before the click, because the click moves away from this view.
                // A chooser is expected only when more than one session could be opened: in the
                // 3-session example it appears for 3 and 2 but not for 1.
                var hasChooser = view.Model.ClosedSessionsCount > 1;

                view.btnOpenCafeSession.Click();

                if (hasChooser)
                {
                    var chooser = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
                    // The first listed session is always chosen.
                    chooser.lstItems.Click(chooser.lstItems.Items[0]);
                }

                OpenCafeSessionCore(user);

                // Forcing navigation back gives a fresh view whose model is then polled. The next
                // line waits until the count settles at the previous value minus one, so the loop
                // condition never reads a stale count.
                TestContext.ViewManager.ForceNavigateToAdditionalOperationsView();
                view = TestContext.ViewManager.WaitForNavigate<IAdditionalOperationsView>();
                WaitHelper.WaitForEquals(() => view.Model.ClosedSessionsCount, prevClosedSessionsCount - 1, "Дождаться, пока смена действительно станет открытой");
            }

            // The forced navigation also runs when no session was closed at the start, so the
            // caller always ends on the additional operations view.
            return TestContext.ViewManager.ForceNavigateToAdditionalOperationsView();
        }

        public static IOrderEditFFView OpenCafeSessionFastFood(User user)
        {
            PersonalSession.OpenPersonalSession(user);
            TestContext.ViewManager.ForceNavigateToAdditionalOperationsView();
            var view = TestContext.ViewManager.WaitForNavigate<IAdditionalOperationsView>();

            // With no closed session, the order button is used directly. Otherwise one session is
            // opened, and both paths are expected to land on the fast-food order edit view.
            if (view.Model.ClosedSessionsCount == 0)
            {
                view.btnOrder.Click();
            }
            else
            {
                var hasChooser = view.Model.ClosedSessionsCount > 1;

                view.btnOpenCafeSession.Click();

                if (hasChooser)
                {
                    var chooser = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
                    chooser.lstItems.Click(chooser.lstItems.Items[0]);
                }

                OpenCafeSessionCore(user);
            }

            return TestContext.ViewManager.WaitForNavigate<IOrderEditFFView>();
        }

        /// <summary>
        /// Close full CafeSession.
        /// </summary>
        /// <returns>View that is expected to be displayed when function returns.</returns>
        public static IAdditionalOperationsView CloseCafeSession(User user)
        {
            if (user == null)
                throw new ArgumentNullException(nameof(user));

            var view = PersonalSession.OpenPersonalSession(user);
            // With nothing to close, the personal session view is returned unchanged and no button
            // is clicked.
            if (view.Model.OpenSessionsCount == 0)
                return view;
            var hasChooser = view.Model.OpenSessionsCount > 1;

            view.btnCloseCafeSession.Click();

            // The close view must be shown before the chooser is looked for; the chooser appears
            // on top of it.
            TestContext.ViewManager.WaitForNavigate<ICloseCafeSessionView>();

            if (hasChooser)
            {
                var chooser = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
                chooser.lstItems.Click(chooser.lstItems.Items[0]);
            }

            // Holds the last wizard step acted on. While it is null, the wait accepts only the
            // close view. Afterwards it also accepts the common and additional operations views
            // that appear once the wizard exits.
            CafeSessionWizardStep? step = null;
            while (true)
            {
                IView newView;
                if (step == null)
                    newView = TestContext.ViewManager.WaitForNavigate<ICloseCafeSessionView>(TimeSpan.FromSeconds(TestTiming.ExtraCrashTimeout));
                else
                    newView = TestContext.ViewManager.WaitForNavigate<ICloseCafeSessionView, ICommonBaseView,
                       IAdditionalOperationsView>(TimeSpan.FromSeconds(TestTiming.ExtraCrashTimeout));

                switch (newView)
                {
                    case ICloseCafeSessionView closeView:
                        // Seeing the same step again means the wizard has not advanced yet.
                        // Waiting again avoids clicking the same button twice.
                        if (step != null && closeView.Model.CurrentStep == step)
                            continue;
                        step = closeView.Model.CurrentStep;

                        switch (step)
                        {
                            // Steps that only continue need no input; the loop waits for the
                            // wizard to move on by itself.
                            case CafeSessionWizardStep.Initial:
                                continue;
                            case CafeSessionWizardStep.FrontInitialized:
                                // Closing is refused while the all-deliveries button is active.
                                if (closeView.btnStep1AllDeliveries.IsActive)
                                    throw new Exception("Закрытие КС при доставках в пути не поддерживается.");
                                closeView.btnStep1Forward.Click();
                                continue;
                            case CafeSessionWizardStep.AfterDelivery:
                                continue;
                            case CafeSessionWizardStep.BeforeRecalc:
                                // The recount sum is entered as zero before moving forward.
                                closeView.numRecalcSum.SetValueSafe("0");
                                closeView.btnStep2Forward.Click();

                                var message = TestContext.ViewManager.WaitForNavigate<IMessagePopup>();
                                var text = message.Model.Message;
                                message.btnOK.Click();

                                // If the recount message does not report success, Forward is
                                // pressed once more and the OK of the message it brings is clicked.
                                if (text.Contains("Контрольный пересчет произведен"))
                                    continue;

                                closeView.btnStep2Forward.Click();
                                TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnOK.Click();
                                continue;
                            case CafeSessionWizardStep.BeforePrint:
                                continue;
                            case CafeSessionWizardStep.AfterPrint:
                                // The report is printed, its settings popup confirmed, and only
                                // then is Forward pressed.
                                closeView.btnStep3Print.Click();
                                var reportSettingsPopup = TestContext.ViewManager.WaitForNavigate<IReportSettingsPopup>();
                                reportSettingsPopup.btnReady.Click();
                                closeView.btnStep3Forward.Click();
                                continue;
                            case CafeSessionWizardStep.BeforeClose:
                                continue;
                            case CafeSessionWizardStep.BeforeFiscalClose:
                                continue;
                            case CafeSessionWizardStep.AfterFiscalClose:
                                closeView.btnStep9Forward.Click();
                                // After Forward, a card authorization is sent with no card
                                // argument.
                                TestContext.SlideCardService.Auth();
                                continue;
                            case CafeSessionWizardStep.AfterOpen:
                                closeView.btnStep5Forward.Click();
                                continue;
                            case CafeSessionWizardStep.Finished:
                                closeView.btnStep10Forward.Click();
                                continue;
                            default:
                                // Any step value not listed here ends the walk with an exception.
                                throw new ArgumentException();
                        }
                    // A common view means the wizard exited elsewhere. Navigating on from it
                    // returns the same view type as the other exit.
                    case ICommonBaseView commonView:
                        return commonView.GoToAdditionalOperationsView();
                    case IAdditionalOperationsView additionalView:
                        return additionalView;
                    default:
                        // Any other view type ends the walk with an exception.
                        throw new UnexpectedViewException(newView);
                }
            }
        }

        /// <summary>
        /// Expects navigation to the open-session wizard to be under way already. Each step's
        /// button is waited for until it is visible, and only then clicked.
        /// </summary>
        public static void OpenCafeSessionCore(User user)
        {
            if (user == null)
                throw new ArgumentNullException(nameof(user));

            var view = TestContext.ViewManager.WaitForNavigate<IOpenCafeSessionView>();
            WaitHelper.WaitForState(() => view.btnStep1Forward.IsVisible, "Доступна кнопка Далее [Шаг 1. Открытие КС]");
            view.btnStep1Forward.Click();

            WaitHelper.WaitForState(() => view.btnStep2Finish.IsVisible, "Доступна кнопка Далее [Шаг 2. Открытие КС]");
            view.btnStep2Finish.Click();

            // Finishing brings either a permission popup that needs a card, or a message popup.
            // When neither is returned, there is nothing left to confirm.
            var newView = TestContext.ViewManager.WaitForNavigate<IPermissionPopup, IMessagePopup>();
            if (newView == null)
                return;
            switch (newView)
            {
                case IPermissionPopup _:
                    // The user's own card grants the permission, then the message that follows is
                    // confirmed.
                    TestContext.SlideCardService.Auth(user.Card);
                    TestContext.ViewManager.WaitForNavigate<IMessagePopup>().btnOK.Click();
                    break;
                case IMessagePopup messagePopup:
                    messagePopup.btnOK.Click();
                    break;
                default:
                    throw new UnexpectedViewException(newView);
            }
        }
    }
}
