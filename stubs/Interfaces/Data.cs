// Declares the host's automation API (Front's views, controls, models and services) as the framework calls it: a stand-in, not the host's own code.
using System;
using System.Collections.Generic;

namespace Brarovo.Front.Automation.Interfaces.Data
{
	/// <summary>
	/// An order as the report service returns it: its sum and the names of its items.
	/// </summary>
	public sealed class ReportOrder
	{
		public ReportOrder(decimal sum, IReadOnlyList<string> items)
		{
			Sum = sum;
			Items = items;
		}

		public decimal Sum { get; }
		public IReadOnlyList<string> Items { get; }
	}

	public enum DeliveryStatus
	{
		NotPrinted,
		InProcess,
		Sent,
		Delivered,
		ToConfirm,
		NotApproved,
		Cooked,
		OnWay
	}

	public enum TableServiceState
	{
		/// <summary>
		/// Not yet printed or prechequed; the framework reads only the other three.
		/// </summary>
		New,
		AwaitingPrecheque,
		CookingStarted,
		Check
	}

	public enum CafeSessionWizardStep
	{
		Initial,
		FrontInitialized,
		AfterDelivery,
		BeforeRecalc,
		BeforePrint,
		AfterPrint,
		BeforeClose,
		BeforeFiscalClose,
		AfterFiscalClose,
		AfterOpen,
		Finished
	}
}

namespace Brarovo.Front.Automation.Interfaces.Exceptions
{
	public class UnexpectedBehaviorException : Exception
	{
		public UnexpectedBehaviorException(string message) : base(message)
		{
		}
	}
}
