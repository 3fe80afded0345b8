// Declares the host's automation API (Front's views, controls, models and services) as the framework calls it: a stand-in, not the host's own code.
using System;
using System.Collections.Generic;

namespace Brarovo.Front.Automation.Interfaces.Controls
{
	public interface IButton
	{
		void Click();
		bool IsActive { get; }
		bool IsEnabled { get; }
		bool IsVisible { get; }
		string Name { get; }
		string Text { get; }
		bool IsChecked { set; }
	}

	public interface INumpad
	{
		bool IsActive { get; }
		string Name { get; }
		string Value { get; set; }
	}

	public interface ITextBox
	{
		bool IsActive { get; }
		bool IsVisible { get; }
		string Text { get; set; }
	}

	public interface ICheckBox
	{
		bool IsActive { get; }
		bool IsChecked { get; set; }
	}

	public interface IRadioButton
	{
		void Click();
	}

	public interface ILabel
	{
		string Text { get; }
	}

	public interface ICalendar
	{
		DateTime Date { set; }
	}

	public interface IListBase<T>
	{
		IReadOnlyList<T> Items { get; }
		void Click(T item);
		void Select(T item);
		void Edit(T item);
		bool IsElementActive(T item);
		bool IsElementActive(T item, TimeSpan timeout);
	}

	/// <summary>
	/// A list whose items are picked by their shown name, as the menu and modifier lists are.
	/// </summary>
	public interface INamedListBase<T> : IListBase<T>
	{
		void Click(string itemName);
		void Click(string itemName, bool openEditor);
		void Click(string groupName, string itemName);
	}

	public interface IMenuControl
	{
		void Click(string productName);
	}

	public interface ICompoundItemComponentControl
	{
		INamedListBase<Models.IMenuProductModel> ReplacementProducts { get; }
	}
}
