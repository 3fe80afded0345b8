using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.TestData;

using System;

namespace Brarovo.Front.Automation.Tests.Framework.Requirements
{
    public static class PersonalSession
    {
        /// <summary>
        /// Opens the user's personal shift: from the login screen the user's card is swiped.
        /// </summary>
        /// <returns>View that is expected to be displayed when function returns.</returns>
        public static IAdditionalOperationsView OpenPersonalSession(User user)
        {
            if (user == null)
                throw new ArgumentNullException(nameof(user));

            TestContext.ViewManager.ForceNavigateToLoginView();
            TestContext.SlideCardService.Auth(user.Card);

            return TestContext.ViewManager.WaitForNavigate<IAdditionalOperationsView>();
        }
    }
}
