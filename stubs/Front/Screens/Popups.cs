// Part of the stand-in Front, not the host's own code: the generic popups (chooser, message,
// permission) that many flows meet.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	/// <summary>
	/// Offers named items; a click closes the chooser and hands the item's name on. A paged
	/// chooser shows a page at a time, turned by its left and right buttons.
	/// </summary>
	internal sealed class ChooserScreen : Screen
	{
		private const int PageSize = 5;

		private int page;

		public ChooserScreen(FrontApp front, IEnumerable<string> names, Action<string> chosen, bool paged = false) : base(front, typeof(IChooserPopup))
		{
			var items = names.Select(n => Models.Create<IChooserItemModel>(("Name", () => n))).ToList();
			var size = paged ? PageSize : Math.Max(items.Count, 1);
			List(nameof(IChooserPopup.lstItems), () => items.Skip(page * size).Take(size), item =>
			{
				Close();
				chosen(item.Name);
			});
			Button(nameof(IChooserPopup.btnLeft), () => page--, () => page > 0);
			Button(nameof(IChooserPopup.btnRight), () => page++, () => (page + 1) * size < items.Count);
		}
	}

	/// <summary>
	/// Shows a message; OK, or a button given by Answer, closes it and goes on.
	/// </summary>
	internal sealed class MessageScreen : Screen
	{
		public MessageScreen(FrontApp front, string message, Action ok = null) : base(front, typeof(IMessagePopup))
		{
			Model = Models.Create<IMessageModel>(("Message", () => message));
			Answer(nameof(IMessagePopup.btnOK), ok);
		}

		public MessageScreen Answer(string button, Action action)
		{
			Button(button, () =>
			{
				Close();
				action?.Invoke();
			});
			return this;
		}
	}

	/// <summary>
	/// A popup with one number or text field and an OK button that closes it and hands the
	/// entry on.
	/// </summary>
	internal sealed class InputScreen : Screen
	{
		private InputScreen(FrontApp front, Type viewType) : base(front, viewType)
		{
		}

		public static InputScreen Number(FrontApp front, Type viewType, string numpad, Action<decimal> done)
		{
			var screen = new InputScreen(front, viewType);
			var input = screen.Numpad(numpad);
			screen.Button("btnOk", () =>
			{
				screen.Close();
				done(input.Number);
			});
			return screen;
		}

		public static InputScreen Text(FrontApp front, Type viewType, string textBox, Action<string> done)
		{
			var screen = new InputScreen(front, viewType);
			var input = screen.Text(textBox);
			screen.Button("btnOk", () =>
			{
				screen.Close();
				done(input.Text);
			});
			return screen;
		}
	}

	/// <summary>
	/// Asks for the card of a user with the right, or the user's PIN entered in its expanded
	/// part; either closes it and lets the action go on.
	/// </summary>
	internal sealed class PermissionScreen : Screen
	{
		private readonly Action granted;

		public PermissionScreen(FrontApp front, Action granted) : base(front, typeof(IPermissionPopup))
		{
			this.granted = granted;
			Button(nameof(IPermissionPopup.btnCancel), Close);
			var expand = Check(nameof(IPermissionPopup.chkExpand));
			var pin = Numpad(nameof(IPermissionPopup.numCard));
			pin.OnChanged = value =>
			{
				if (!expand.IsChecked || !front.Data.Users.Any(u => u.IsAdmin && u.Pin == value))
					return;
				Close();
				granted();
			};
		}

		public override void OnCard(string card)
		{
			if (Front.Data.Users.FirstOrDefault(u => u.Card == card)?.IsAdmin != true)
				return;
			Close();
			granted();
		}
	}

	/// <summary>
	/// A popup that only closes, as the report settings popup does with its Ready button, and
	/// then goes on.
	/// </summary>
	internal sealed class ClosingPopupScreen : Screen
	{
		public ClosingPopupScreen(FrontApp front, Type viewType, string closeButton, Action then = null) : base(front, viewType)
		{
			Button(closeButton, () =>
			{
				Close();
				then?.Invoke();
			});
		}
	}
}
