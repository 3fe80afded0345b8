// Part of the stand-in Front, not the host's own code: the search of guest cards and a new card.
using System;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	/// <summary>
	/// The guest cards whose name or phone holds the search string; OK hands the selected one on,
	/// or the first found. A new card is made here, which closes the search, or where the search
	/// was opened from.
	/// </summary>
	internal sealed class CustomerSearchPopupScreen : Screen
	{
		public CustomerSearchPopupScreen(FrontApp front, Action<CustomerData> chosen, Action createNew = null) : base(front, typeof(IStringSearchCustomerPopup))
		{
			CustomerData selected = null;
			var search = Text(nameof(IStringSearchCustomerPopup.txtSearchString));
			var found = new Func<CustomerData[]>(() => front.State.Customers.Where(c => c.DisplayName.IndexOf(search.Text, StringComparison.OrdinalIgnoreCase) >= 0
				|| c.Phones.Any(p => p.Contains(search.Text))).ToArray());
			List(nameof(IStringSearchCustomerPopup.lstItems), () => found().Select(c => Models.Create<IStringSearchItemModel>(("DisplayName", () => c.DisplayName))),
				item => selected = front.State.Customers.First(c => c.DisplayName == item.DisplayName));
			Button(nameof(IStringSearchCustomerPopup.btnOk), () =>
			{
				Close();
				chosen?.Invoke(selected ?? found().FirstOrDefault());
			});
			Button(nameof(IStringSearchCustomerPopup.btnCreateNew), createNew ?? (() => front.Show(new CustomerEditPopupScreen(front, new CustomerData(), customer =>
			{
				front.State.Customers.Add(customer);
				Close();
			}))));
		}
	}

	/// <summary>
	/// A guest card's fields; OK needs the name and a phone.
	/// </summary>
	internal sealed class CustomerEditPopupScreen : Screen
	{
		public CustomerEditPopupScreen(FrontApp front, CustomerData customer, Action<CustomerData> saved) : base(front, typeof(ICustomerEditPopup))
		{
			Check(nameof(ICustomerEditPopup.chkKeyboard));
			var name = Text(nameof(ICustomerEditPopup.txtCustomerName));
			var surname = Text(nameof(ICustomerEditPopup.txtCustomerSurname));
			var phone = Text(nameof(ICustomerEditPopup.txtCustomerPhone));
			var card = Text(nameof(ICustomerEditPopup.txtCustomerCardNumber));
			var email = Text(nameof(ICustomerEditPopup.txtCustomerEmail));
			var comment = Text(nameof(ICustomerEditPopup.txtCustomerComments));
			Button(nameof(ICustomerEditPopup.btnOk), () =>
			{
				Close();
				customer.Name = name.Text;
				customer.Surname = surname.Text;
				customer.Phones.Add(phone.Text);
				customer.Card = card.Text;
				customer.Email = email.Text;
				customer.Comment = comment.Text;
				saved(customer);
			}, () => !string.IsNullOrEmpty(name.Text) && !string.IsNullOrEmpty(phone.Text));
		}
	}

	internal static class CustomerScreens
	{
		/// <summary>
		/// A customer's e-mail, typed here or on the keyboard popup.
		/// </summary>
		public static Screen AdditionalInfoPopup(FrontApp front, Func<string> get, Action<string> set)
		{
			var popup = new Screen(front, typeof(ICustomerAdditionalInfoEditPopup));
			var keyboard = popup.Check(nameof(ICustomerAdditionalInfoEditPopup.chkKeyboard));
			var email = popup.Text(nameof(ICustomerAdditionalInfoEditPopup.txtCustomerEmail), get, set);
			popup.KeyboardButton(nameof(ICustomerAdditionalInfoEditPopup.btnCustomerEmail), keyboard, email);
			popup.Button(nameof(ICustomerAdditionalInfoEditPopup.btnOk), popup.Close);
			return popup;
		}
	}
}
