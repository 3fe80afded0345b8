// Part of the stand-in Front, not the host's own code: one shown view. The view handle the framework
// gets is a proxy of the view's interface, built over the screen's controls and model; a control the
// screen does not define is inert, and its clicks fail as those of an inactive control.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	internal class Screen
	{
		private readonly Dictionary<string, object> controls = new Dictionary<string, object>();

		public Screen(FrontApp front, Type viewType)
		{
			Front = front;
			ViewType = viewType;
			View = DispatchProxy.Create(viewType, typeof(ViewProxy));
			((ViewProxy)View).Screen = this;
		}

		public FrontApp Front { get; }
		public Type ViewType { get; }
		public object View { get; }
		public object Model { get; set; }
		public bool IsShown => Front.Screens.Contains(this);

		/// <summary>
		/// A card swiped while this screen is on top.
		/// </summary>
		public virtual void OnCard(string card)
		{
		}

		public Button Button(string name, Action click, Func<bool> active = null)
		{
			return Add(name, new Button(this, name, click, active));
		}

		public TextBox Text(string name, Func<bool> active = null)
		{
			return Add(name, new TextBox(this, name, active));
		}

		/// <summary>
		/// A text box that shows and keeps a value of Front's state.
		/// </summary>
		public TextBox Text(string name, Func<string> get, Action<string> set, Func<bool> active = null)
		{
			var text = Text(name, active);
			text.GetText = get;
			text.OnChanged = set;
			return text;
		}

		/// <summary>
		/// A button that, while the keyboard check box is on, types a field on the keyboard popup.
		/// </summary>
		public Button KeyboardButton(string name, CheckBox keyboard, TextBox field, Func<bool> active = null)
		{
			return Button(name, () =>
			{
				if (keyboard.IsChecked)
					Front.Show(InputScreen.Text(Front, typeof(IKeyboardPopup), nameof(IKeyboardPopup.txtInput), text => field.Text = text));
			}, active);
		}

		public CheckBox Check(string name, Func<bool> active = null)
		{
			return Add(name, new CheckBox(this, name, active));
		}

		public Numpad Numpad(string name, Func<bool> active = null)
		{
			return Add(name, new Numpad(this, name, active));
		}

		public ListControl<T> List<T>(string name, Func<IEnumerable<T>> items, Action<T> click = null)
		{
			return Add(name, new ListControl<T>(this, name, items, click));
		}

		/// <summary>
		/// A control the screen defines, or null.
		/// </summary>
		public Control Find(string name)
		{
			return controls.TryGetValue(name, out var control) ? control as Control : null;
		}

		public void Close()
		{
			Front.Remove(this);
		}

		/// <summary>
		/// Puts a control of a kind the helpers above do not make.
		/// </summary>
		public TControl Add<TControl>(string name, TControl control)
		{
			controls[name] = control;
			return control;
		}

		private object GetControl(string name, Type type)
		{
			if (controls.TryGetValue(name, out var control))
				return control;

			if (type == typeof(IButton))
				control = new Button(this, name, null, () => false);
			else if (type == typeof(ITextBox) || type == typeof(ILabel))
				control = new TextBox(this, name, () => false);
			else if (type == typeof(ICheckBox))
				control = new CheckBox(this, name, () => false);
			else if (type == typeof(INumpad))
				control = new Numpad(this, name, () => false);
			else if (type == typeof(IMenuControl))
				control = new ListControl<object>(this, name, null, null);
			else if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(IListBase<>) || type.GetGenericTypeDefinition() == typeof(INamedListBase<>)))
				control = Activator.CreateInstance(typeof(ListControl<>).MakeGenericType(type.GetGenericArguments()), this, name, null, null);
			else
				control = Models.Create(type);
			controls[name] = control;
			return control;
		}

		public class ViewProxy : DispatchProxy
		{
			internal Screen Screen { get; set; }

			protected override object Invoke(MethodInfo targetMethod, object[] args)
			{
				var name = targetMethod.Name.Substring("get_".Length);
				if (name == "TypeName")
					return Screen.ViewType.Name;
				// A handle whose screen has closed serves the latest screen of the same view, if one
				// is shown; otherwise it keeps its own, whose clicks then do nothing.
				var screen = Screen.IsShown ? Screen : Screen.Front.Screens.LastOrDefault(s => s.ViewType == Screen.ViewType) ?? Screen;
				if (name == "Model")
					return screen.Model;
				return screen.GetControl(name, targetMethod.ReturnType);
			}
		}
	}
}
