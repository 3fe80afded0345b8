using System;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Controls;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Requirements
{
	[TestFixture]
	public class CafeSessionTests : FrontTestBase
	{
		[Test]
		public void OpenAndCloseCafeSession_CountsFollowEachRegister()
		{
			var view = CafeSession.OpenCafeSession(Users.Admin);
			Assert.AreEqual(0, view.Model.ClosedSessionsCount);
			Assert.AreEqual(2, view.Model.OpenSessionsCount);

			view = CafeSession.CloseCafeSession(Users.Admin);
			Assert.AreEqual(1, view.Model.OpenSessionsCount);

			view = CafeSession.CloseCafeSession(Users.Admin);
			Assert.AreEqual(0, view.Model.OpenSessionsCount);
			Assert.AreEqual(2, view.Model.ClosedSessionsCount);

			// Nothing left to close: the personal-session view comes back as it is.
			Assert.AreEqual(0, CafeSession.CloseCafeSession(Users.Admin).Model.OpenSessionsCount);
		}

		[Test]
		public void OpenCafeSessionCore_AnswersPermissionPopupWithUsersCard()
		{
			var view = PersonalSession.OpenPersonalSession(Waiter);
			view.btnOpenCafeSession.Click();
			var chooser = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
			chooser.lstItems.Click(chooser.lstItems.Items[0]);

			CafeSession.OpenCafeSessionCore(Users.Admin);

			view = TestContext.ViewManager.WaitForNavigate<IAdditionalOperationsView>();
			Assert.AreEqual(1, view.Model.OpenSessionsCount);
			CafeSession.CloseCafeSession(Users.Admin);
		}

		[Test]
		public void PermissionPopup_NumpadExtensionsWriteAndReadItsValue()
		{
			var view = PersonalSession.OpenPersonalSession(Waiter);
			view.btnOpenCafeSession.Click();
			var chooser = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
			chooser.lstItems.Click(n => n.Name == chooser.lstItems.Items[1].Name);
			var wizard = TestContext.ViewManager.WaitForNavigate<IOpenCafeSessionView>();
			wizard.btnStep1Forward.Click();
			wizard.btnStep2Finish.Click();
			var permission = TestContext.ViewManager.WaitForNavigate<IPermissionPopup>();

			permission.numCard.SetValue(200300);
			Assert.AreEqual(200300, permission.numCard.GetIntValue());
			permission.numCard.SetValueSafe("12");
			Assert.AreEqual(12m, permission.numCard.GetDecimalValue());
			permission.numCard.Value = "card";
			Assert.Throws<Exception>(() => permission.numCard.GetIntValue());

			// The waiter's own card grants nothing; cancelling leaves the shift closed.
			TestContext.SlideCardService.Auth(Waiter.Card);
			Assert.IsInstanceOf<IPermissionPopup>(TestContext.ViewManager.GetCurrentView<IView>());
			permission.btnCancel.Click();
			Assert.IsInstanceOf<IOpenCafeSessionView>(TestContext.ViewManager.GetCurrentView<IView>());
			// The wizard has no way back; a restart brings the login screen for the next test.
			RestartFront();
		}

		[Test]
		public void Operations_RejectNullUser()
		{
			Assert.Throws<ArgumentNullException>(() => CafeSession.OpenCafeSession(null));
			Assert.Throws<ArgumentNullException>(() => CafeSession.CloseCafeSession(null));
			Assert.Throws<ArgumentNullException>(() => CafeSession.OpenCafeSessionCore(null));
			Assert.Throws<ArgumentNullException>(() => PersonalSession.OpenPersonalSession(null));
		}
	}
}
