// Part of the stand-in Front, not the host's own code: the login screen. A user's card opens the
// user's personal shift and the additional operations view.
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	internal sealed class LoginScreen : Screen
	{
		public LoginScreen(FrontApp front) : base(front, typeof(ILoginView))
		{
		}

		public override void OnCard(string card)
		{
			var user = Front.Data.Users.FirstOrDefault(u => u.Card == card);
			if (user == null)
				return;
			Front.User = user;
			if (!Front.State.PersonalShifts.Contains(user.Name))
				Front.State.PersonalShifts.Add(user.Name);
			Front.Log($"User '{user.Name}' logged in");
			Front.Navigate(new AdditionalOperationsScreen(Front));
		}
	}
}
