// Part of the stand-in Front, not the host's own code: the controls of its screens. Each control
// belongs to a screen; a click on a screen that is gone does nothing, a click on an inactive control
// waits as the settings say and then fails.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.StandIn
{
	internal abstract class Control
	{
		protected Control(Screen screen, string name, Func<bool> active)
		{
			Screen = screen;
			Name = name;
			Active = active ?? (() => true);
		}

		public Screen Screen { get; }
		public string Name { get; }
		public Func<bool> Active { get; set; }
		public bool IsActive => Screen.IsShown && Active();
		public bool IsVisible => IsActive;
		public bool IsEnabled => IsActive;

		protected void Do(Action action)
		{
			Screen.Front.Click(this, action);
		}
	}

	internal sealed class Button : Control, IButton, IRadioButton
	{
		public Button(Screen screen, string name, Action click, Func<bool> active = null) : base(screen, name, active)
		{
			OnClick = click;
		}

		public Action OnClick { get; set; }
		public Func<string> GetText { get; set; }
		public Action<bool> OnChecked { get; set; }
		public string Text => GetText?.Invoke() ?? Name;
		public bool IsChecked { set { Do(() => OnChecked?.Invoke(value)); } }

		public void Click()
		{
			Do(() => OnClick?.Invoke());
		}
	}

	internal sealed class TextBox : Control, ITextBox, ILabel
	{
		private string text = string.Empty;

		public TextBox(Screen screen, string name, Func<bool> active = null) : base(screen, name, active)
		{
		}

		public Action<string> OnChanged { get; set; }

		/// <summary>
		/// The text a label shows from Front's state, in place of what was typed.
		/// </summary>
		public Func<string> GetText { get; set; }

		public string Text
		{
			get { return GetText?.Invoke() ?? text; }
			set { Do(() => { text = value; OnChanged?.Invoke(value); }); }
		}
	}

	internal sealed class CheckBox : Control, ICheckBox
	{
		private bool isChecked;

		public CheckBox(Screen screen, string name, Func<bool> active = null) : base(screen, name, active)
		{
		}

		public Action<bool> OnChanged { get; set; }

		/// <summary>
		/// The state a check box shows from Front's state, in place of its own.
		/// </summary>
		public Func<bool> GetChecked { get; set; }

		public bool IsChecked
		{
			get { return GetChecked?.Invoke() ?? isChecked; }
			set { Do(() => { isChecked = value; OnChanged?.Invoke(value); }); }
		}
	}

	internal sealed class Numpad : Control, INumpad
	{
		private string value = string.Empty;

		public Numpad(Screen screen, string name, Func<bool> active = null) : base(screen, name, active)
		{
		}

		public Action<string> OnChanged { get; set; }

		public string Value
		{
			get { return value; }
			set { Do(() => { this.value = value; OnChanged?.Invoke(value); }); }
		}

		/// <summary>
		/// The entered number, read with either decimal separator; empty text is zero.
		/// </summary>
		public decimal Number => string.IsNullOrEmpty(value) ? 0m : decimal.Parse(("0" + value).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
	}

	internal sealed class Calendar : Control, ICalendar
	{
		public Calendar(Screen screen, string name) : base(screen, name, null)
		{
		}

		public Action<DateTime> OnChanged { get; set; }

		public DateTime Date { set { Do(() => OnChanged?.Invoke(value)); } }
	}

	internal sealed class ListControl<T> : Control, INamedListBase<T>, IMenuControl
	{
		private readonly Func<IEnumerable<T>> items;

		public ListControl(Screen screen, string name, Func<IEnumerable<T>> items, Action<T> click) : base(screen, name, null)
		{
			this.items = items ?? (() => Enumerable.Empty<T>());
			OnClick = click;
		}

		public Action<T> OnClick { get; set; }
		public Action<T> OnSelect { get; set; }
		public Action<T> OnEdit { get; set; }
		public Action<string, string> OnNamedClick { get; set; }
		public Func<T, bool> ElementActive { get; set; }

		public IReadOnlyList<T> Items => items().ToList();

		public void Click(T item)
		{
			Do(() => OnClick?.Invoke(item));
		}

		public void Select(T item)
		{
			Do(() => OnSelect?.Invoke(item));
		}

		public void Edit(T item)
		{
			Do(() => OnEdit?.Invoke(item));
		}

		public bool IsElementActive(T item)
		{
			return IsActive && (ElementActive?.Invoke(item) ?? true);
		}

		public bool IsElementActive(T item, TimeSpan timeout)
		{
			return Screen.Front.WaitFor(() => IsElementActive(item), timeout);
		}

		public void Click(string itemName)
		{
			Click(null, itemName);
		}

		public void Click(string itemName, bool openEditor)
		{
			Click(null, itemName);
		}

		public void Click(string groupName, string itemName)
		{
			Do(() => OnNamedClick?.Invoke(groupName, itemName));
		}
	}
}
