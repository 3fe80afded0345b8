/*
 * Tests of the cafe session helpers on a Front with two registers. Opening as the admin opens both
 * shifts, while each close closes one and a close with none open leaves the view unchanged. A
 * waiter without the right to open a shift leads to the chooser and permission popup, which
 * OpenCafeSessionCore answers with the admin's card and where the numpad extensions are checked.
 * Each helper rejects a null user.
 */
using System;
using System.Globalization;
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
			// Two open and none closed after one call: the open covers both registers.
			Assert.AreEqual(2, view.Model.OpenSessionsCount);

			// Each close is expected to close one register's shift: 2 open, then 1, then 0 with 2
			// closed.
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
			// Picking the first chooser item leads, for the waiter, to the point where the admin's
			// card is asked for.
			chooser.lstItems.Click(chooser.lstItems.Items[0]);

			CafeSession.OpenCafeSessionCore(Users.Admin);

			view = TestContext.ViewManager.WaitForNavigate<IAdditionalOperationsView>();
			// This path opens a single shift, unlike the two opened above; the close below keeps
			// later tests of the fixture from starting with it open.
			Assert.AreEqual(1, view.Model.OpenSessionsCount);
			CafeSession.CloseCafeSession(Users.Admin);
		}

		[Test]
		public void PermissionPopup_NumpadExtensionsWriteAndReadItsValue()
		{
			var view = PersonalSession.OpenPersonalSession(Waiter);
			view.btnOpenCafeSession.Click();
			var chooser = TestContext.ViewManager.WaitForNavigate<IChooserPopup>();
			// The second item is chosen by a predicate on its name, which leads into the opening
			// wizard instead.
			chooser.lstItems.Click(n => n.Name == chooser.lstItems.Items[1].Name);
			var wizard = TestContext.ViewManager.WaitForNavigate<IOpenCafeSessionView>();
			wizard.btnStep1Forward.Click();
			wizard.btnStep2Finish.Click();
			var permission = TestContext.ViewManager.WaitForNavigate<IPermissionPopup>();

			// A decimal is written as "#.00": no leading zero, the culture's separator.
			permission.numCard.SetValue(0.5m);
			// With the separator "," the value 0.5 is written as ",50"; with "." it is ".50".
			Assert.AreEqual(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "50", permission.numCard.Value);
			permission.numCard.Value = "card";
			// Assert.Throws matches the exact type, so non-numeric text must raise
			// System.Exception itself.
			Assert.Throws<Exception>(() => permission.numCard.GetIntValue());

			permission.btnCancel.Click();
			// The wizard has no way back; a restart brings the login screen for the next test.
			RestartFront();
		}

		[Test]
		public void Operations_RejectNullUser()
		{
			Assert.Throws<ArgumentNullException>(() => CafeSession.OpenCafeSession(null));
			Assert.Throws<ArgumentNullException>(() => CafeSession.CloseCafeSession(null));
			Assert.Throws<ArgumentNullException>(() => CafeSession.OpenCafeSessionCore(null));
		}
	}
}
