// Part of the stand-in Front, not the host's own code: the running Front behind the automation API.
// It holds the state and the screens (one screen with popups on top) and serves the services the
// framework calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Services;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	public sealed partial class FrontApp : IAutomationService, IViewManager, ISlideCardService, ICurrentUserService,
		IReportService, ISystemService, ILogService, IScreenshotService, ISettingsService, IOverrideSettingsService,
		IKeyboardService, IModelsService, ICashRegisterEmulatorService
	{
		private static readonly TimeSpan PollingInterval = TimeSpan.FromMilliseconds(50);

		private readonly string folder;
		private readonly List<Screen> screens = new List<Screen>();
		private TimeSpan controlIsActiveCheckTimeout = TimeSpan.FromSeconds(5);
		private TimeSpan controlIsActiveCheckInterval = TimeSpan.FromMilliseconds(100);
		private int viewChangeDelay;
		private int buttonClickDelay;
		private Screen shownNext;

		public FrontApp(string folder)
		{
			this.folder = folder;
			var stored = Path.Combine(StorageFolder, "state.json");
			State = File.Exists(stored) ? FrontData.Read<FrontState>(File.OpenRead(stored)) : new FrontState();
			State.Stocks = State.Stocks ?? new Dictionary<string, decimal>(Data.Stocks);
			State.Customers = State.Customers ?? FrontData.Copy(Data.Customers);
			State.Streets = State.Streets ?? Data.Streets.ToList();
			Log("Front started");
			Show(new LoginScreen(this));
		}

		public FrontData Data => FrontData.Baseline;
		public FrontState State { get; }
		public UserData User { get; set; }
		public Type OrdersMode { get; set; } = typeof(IOrdersByWaiterView);

		/// <summary>
		/// Whether Front serves a fast-food restaurant, whose orders are taken at the counter; the
		/// data file's restaurant serves tables. Kept in the stored state.
		/// </summary>
		public bool FastFood
		{
			get { return State.FastFood; }
			set { State.FastFood = value; }
		}
		public bool HighlightActiveControl { get; private set; }
		public bool LoginWithInactiveApplication { get; private set; }
		internal IReadOnlyList<Screen> Screens => screens;
		private string StorageFolder => Path.Combine(folder, "EntitiesStorage");
		private string LogsFolder => Directory.CreateDirectory(Path.Combine(folder, "Logs")).FullName;

		public void Save()
		{
			Directory.CreateDirectory(StorageFolder);
			FrontData.Write(Path.Combine(StorageFolder, "state.json"), State);
		}

		public void Log(string message)
		{
			File.AppendAllText(Path.Combine(LogsFolder, "front.log"), $"{DateTime.Now:HH:mm:ss.fff} {message}{Environment.NewLine}");
		}

		/// <summary>
		/// Locking logs the user out to the login screen.
		/// </summary>
		internal void Lock()
		{
			User = null;
			Navigate(new LoginScreen(this));
		}

		internal void Show(Screen screen)
		{
			Thread.Sleep(viewChangeDelay);
			screens.Add(screen);
		}

		/// <summary>
		/// The screen that the last navigation replaced; Back returns to it.
		/// </summary>
		internal Screen Previous { get; private set; }

		/// <summary>
		/// Shows a popup once the screen under it has been seen, as Front does with a popup it opens
		/// after loading that screen.
		/// </summary>
		internal void ShowNext(Screen popup)
		{
			shownNext = popup;
		}

		/// <summary>
		/// Shows a screen in place of all that is shown. Leaving the orders screens ends the merge mode.
		/// </summary>
		internal void Navigate(Screen screen)
		{
			if (!(screen is OrdersScreen))
				MergeSource = null;
			Previous = screens.FirstOrDefault();
			screens.Clear();
			Show(screen);
		}

		/// <summary>
		/// Closes the popups shown on top of a screen.
		/// </summary>
		internal void CloseTo(Screen screen)
		{
			while (screens.Count > 0 && screens[screens.Count - 1] != screen)
				Remove(screens[screens.Count - 1]);
		}

		internal void Remove(Screen screen)
		{
			Thread.Sleep(viewChangeDelay);
			screens.Remove(screen);
		}

		internal void Click(Control control, Action action)
		{
			if (!control.Screen.IsShown)
				return;
			if (!WaitFor(() => control.IsActive, controlIsActiveCheckTimeout, controlIsActiveCheckInterval))
				throw new InvalidOperationException($"Control '{control.Name}' of '{control.Screen.ViewType.Name}' is not active");
			Thread.Sleep(buttonClickDelay);
			action();
		}

		internal bool WaitFor(Func<bool> condition, TimeSpan timeout, TimeSpan? interval = null)
		{
			var end = DateTime.UtcNow + timeout;
			while (!condition())
			{
				if (DateTime.UtcNow >= end)
					return false;
				Thread.Sleep(interval ?? PollingInterval);
			}
			return true;
		}

		IViewManager IAutomationService.ViewManager => this;
		ISlideCardService IAutomationService.SlideCardService => this;
		ICurrentUserService IAutomationService.CurrentUserService => this;
		IReportService IAutomationService.ReportService => this;
		ISystemService IAutomationService.SystemService => this;
		ILogService IAutomationService.LogService => this;
		IKeyboardService IAutomationService.KeyboardService => this;
		IOverrideSettingsService IAutomationService.OverrideSettingsService => this;
		IScreenshotService IAutomationService.ScreenshotService => this;
		ISettingsService IAutomationService.SettingsService => this;
		IModelsService IAutomationService.ModelsService => this;
		ICashRegisterEmulatorService IAutomationService.CashRegisterEmulatorService => this;

		/// <summary>
		/// Front serves no external services here.
		/// </summary>
		TService IAutomationService.GetExternalService<TService>() => default;

		TView IViewManager.GetCurrentView<TView>() => screens.LastOrDefault()?.View is TView view ? view : default;

		IView IViewManager.WaitForView(Type[] viewTypes, TimeSpan timeout)
		{
			IView found = null;
			WaitFor(() => (found = screens.LastOrDefault()?.View is IView view && viewTypes.Any(t => t.IsInstanceOfType(view)) ? view : null) != null, timeout);
			if (shownNext != null)
				Show(shownNext);
			shownNext = null;
			return found;
		}

		TView IViewManager.WaitForView<TView>(TimeSpan timeout) => (TView)((IViewManager)this).WaitForView(new[] { typeof(TView) }, timeout);

		void ISlideCardService.Auth() => ((ISlideCardService)this).Auth(User?.Card ?? Data.Users[0].Card);

		void ISlideCardService.Auth(string card) => screens.LastOrDefault()?.OnCard(card);

		string ICurrentUserService.Card => User?.Card;
		string ICurrentUserService.Name => User?.Name;

		void ISystemService.WaitForIdle()
		{
		}

		void ISystemService.WaitForEntitiesSend() => Save();

		void ILogService.Info(string message) => Log(message);

		/// <summary>
		/// There is no renderer: the screenshot is a text file naming the views on screen, bottom first.
		/// </summary>
		void IScreenshotService.TakeScreenshot(string name)
		{
			File.WriteAllLines(Path.Combine(LogsFolder, name + ".txt"), screens.Select(s => s.ViewType.Name));
		}

		TimeSpan ISettingsService.ControlIsActiveCheckTimeout { set { controlIsActiveCheckTimeout = value; } }
		TimeSpan ISettingsService.ControlIsActiveCheckInterval { set { controlIsActiveCheckInterval = value; } }
		int ISettingsService.ViewChangeDelay { set { viewChangeDelay = value; } }
		int ISettingsService.ButtonClickDelay { set { buttonClickDelay = value; } }
		bool ISettingsService.HighlightActiveControl { set { HighlightActiveControl = value; } }

		IOverridableSetting<bool> IOverrideSettingsService.AllowLoginWithInactiveApplication => new Setting(v => LoginWithInactiveApplication = v);

		private sealed class Setting : IOverridableSetting<bool>
		{
			private readonly Action<bool> set;

			public Setting(Action<bool> set)
			{
				this.set = set;
			}

			public void Override(bool value) => set(value);
		}
	}
}
