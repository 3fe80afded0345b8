// Declares the host's automation API (Front's views, controls, models and services) as the framework calls it: a stand-in, not the host's own code.
using System;
using System.Collections.Generic;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Interfaces
{
	public interface IAutomationService
	{
		Services.IViewManager ViewManager { get; }
		Services.ISlideCardService SlideCardService { get; }
		Services.ICurrentUserService CurrentUserService { get; }
		Services.IReportService ReportService { get; }
		Services.ISystemService SystemService { get; }
		Services.ILogService LogService { get; }
		Services.IKeyboardService KeyboardService { get; }
		Services.IOverrideSettingsService OverrideSettingsService { get; }
		Services.IScreenshotService ScreenshotService { get; }
		Services.ISettingsService SettingsService { get; }
		Services.IModelsService ModelsService { get; }
		Services.ICashRegisterEmulatorService CashRegisterEmulatorService { get; }
		TService GetExternalService<TService>();
	}
}

namespace Brarovo.Front.Automation.Interfaces.Services
{
	public interface IViewManager
	{
		TView GetCurrentView<TView>() where TView : IView;
		IView WaitForView(Type[] viewTypes, TimeSpan timeout);
		TView WaitForView<TView>(TimeSpan timeout) where TView : IView;
	}

	public interface ISlideCardService
	{
		void Auth();
		void Auth(string card);
	}

	public interface ICurrentUserService
	{
		string Card { get; }
		string Name { get; }
	}

	public interface IReportService
	{
		ReportOrder GetOrderByNumber(int number);
		ReportOrder GetOrderByNumber(int number, int delay);
		IReadOnlyList<ReportOrder> GetCurrentSessionOrders();
		IReadOnlyList<decimal> GetCurrentSessionsCalculatedCashSum();
	}

	public interface ISystemService
	{
		void WaitForIdle();
		void WaitForEntitiesSend();
	}

	public interface ILogService
	{
		void Info(string message);
	}

	public interface IScreenshotService
	{
		void TakeScreenshot(string name);
	}

	public interface ISettingsService
	{
		TimeSpan ControlIsActiveCheckTimeout { set; }
		TimeSpan ControlIsActiveCheckInterval { set; }
		int ViewChangeDelay { set; }
		int ButtonClickDelay { set; }
		bool HighlightActiveControl { set; }
	}

	public interface IOverridableSetting<T>
	{
		void Override(T value);
	}

	public interface IOverrideSettingsService
	{
		IOverridableSetting<bool> AllowLoginWithInactiveApplication { get; }
	}

	public interface IKeyboardService
	{
	}

	public interface IModelsService
	{
	}

	public interface ICashRegisterEmulatorService
	{
	}
}
