// Part of the stand-in Front, not the host's own code: the additional operations view, Front's main
// menu once a user has logged in.
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	internal sealed class AdditionalOperationsScreen : Screen
	{
		public AdditionalOperationsScreen(FrontApp front) : base(front, typeof(IAdditionalOperationsView))
		{
			Model = Models.Create<IAdditionalOperationsModel>(
				("ClosedSessionsCount", () => front.Data.CashRegisters.Count(r => !front.State.OpenRegisters.Contains(r))),
				("OpenSessionsCount", () => front.State.OpenRegisters.Count));
		}
	}
}
