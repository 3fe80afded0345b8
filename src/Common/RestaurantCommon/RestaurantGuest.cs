/*
 * Test steps for the guest screens: one opens the new-customer editor from additional operations,
 * the other fills in its fields and confirms. The editor returned by TS_CreateNewGuest is the
 * input TS_SetGuestProperties expects.
 */
using NUnit.Framework;

using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;

namespace Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon
{
	internal static class RestaurantGuest
	{
		public static ICustomerEditPopup TS_CreateNewGuest(IAdditionalOperationsView additionalView)
		{
			// The passed view is replaced by the additional operations view the view manager waits
			// for, so the argument's value is not used.
			additionalView = TestContext.ViewManager.WaitForNavigate<IAdditionalOperationsView>();

			additionalView.btnCustomers.Click();
			var stringSearchCustomerPopup = TestContext.ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
			stringSearchCustomerPopup.btnCreateNew.Click();

			var customerEdit = TestContext.ViewManager.WaitForNavigate<ICustomerEditPopup>();
			// The new editor must start with OK inactive because required fields are still empty.
			Assert.AreEqual(customerEdit.btnOk.IsActive, false, "Кнопка ОК не активна, т.к. не заполнены обязательные поля");
			return customerEdit;
		}

		public static void TS_SetGuestProperties(ICustomerEditPopup customerEdit, string name = null, string surname = null, string phone = null, string card = null, string other = null, string email = null)
		{
			// The on-screen keyboard checkbox is cleared before the text fields are written.
			customerEdit.chkKeyboard.IsChecked = false;

			// Only non-null arguments are written, and OK is clicked regardless of which fields
			// were set.
			if (name != null)
				customerEdit.txtCustomerName.Text = name;

			if (surname != null)
				customerEdit.txtCustomerSurname.Text = surname;

			if (phone != null)
				customerEdit.txtCustomerPhone.Text = phone;

			if (card != null)
				customerEdit.txtCustomerCardNumber.Text = card;

			if (email != null)
				customerEdit.txtCustomerEmail.Text = email;

			if (other != null)
				customerEdit.txtCustomerComments.Text = other;

			customerEdit.btnOk.Click();
		}
	}
}
