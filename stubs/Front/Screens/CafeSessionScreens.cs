// Part of the stand-in Front, not the host's own code: the wizards that open and close a cash
// register's shift.
using System;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.StandIn
{
	/// <summary>
	/// Two steps; finishing opens the register's shift, after the permission of a user with the
	/// right when the logged-in user lacks it. Its message leads back to the menu, or in fast
	/// food to the counter's order.
	/// </summary>
	internal sealed class OpenCafeSessionScreen : Screen
	{
		private bool secondStep;

		public OpenCafeSessionScreen(FrontApp front, string register) : base(front, typeof(IOpenCafeSessionView))
		{
			Button(nameof(IOpenCafeSessionView.btnStep1Forward), () => secondStep = true, () => !secondStep);
			Button(nameof(IOpenCafeSessionView.btnStep2Finish), () =>
			{
				if (front.User.IsAdmin)
					Open(register);
				else
					front.Show(new PermissionScreen(front, () => Open(register)));
			}, () => secondStep);
		}

		private void Open(string register)
		{
			Front.State.OpenRegisters.Add(register);
			Front.Log($"Shift of '{register}' opened");
			Front.Show(new MessageScreen(Front, $"Смена на кассе «{register}» открыта", () =>
			{
				if (Front.FastFood)
					Front.ShowFastFoodOrder();
				else
					Front.Navigate(new AdditionalOperationsScreen(Front));
			}));
		}
	}

	/// <summary>
	/// The closing wizard. Its automatic steps move on when the step is read; the recount needs
	/// the calculated cash sum or a second confirmation; the fiscal close is confirmed by a card.
	/// </summary>
	internal sealed class CloseCafeSessionScreen : Screen
	{
		private CafeSessionWizardStep step = CafeSessionWizardStep.Initial;
		private bool recountMismatchShown;
		private bool awaitingCard;

		public CloseCafeSessionScreen(FrontApp front, string register) : base(front, typeof(ICloseCafeSessionView))
		{
			Register = register;
			Model = Models.Create<ICloseCafeSessionModel>(("CurrentStep", ReadStep));
			Button(nameof(ICloseCafeSessionView.btnStep1AllDeliveries), null, () => false);
			Button(nameof(ICloseCafeSessionView.btnStep1Forward), () => step = CafeSessionWizardStep.AfterDelivery, () => At(CafeSessionWizardStep.FrontInitialized));
			var recount = Numpad(nameof(ICloseCafeSessionView.numRecalcSum), () => At(CafeSessionWizardStep.BeforeRecalc));
			Button(nameof(ICloseCafeSessionView.btnStep2Forward), () => Recount(recount.Number), () => At(CafeSessionWizardStep.BeforeRecalc));
			Button(nameof(ICloseCafeSessionView.btnStep3Print), () => front.Show(new ClosingPopupScreen(front, typeof(IReportSettingsPopup), nameof(IReportSettingsPopup.btnReady))), () => At(CafeSessionWizardStep.AfterPrint));
			Button(nameof(ICloseCafeSessionView.btnStep3Forward), () => step = CafeSessionWizardStep.BeforeClose, () => At(CafeSessionWizardStep.AfterPrint));
			Button(nameof(ICloseCafeSessionView.btnStep9Forward), () => awaitingCard = true, () => At(CafeSessionWizardStep.AfterFiscalClose));
			Button(nameof(ICloseCafeSessionView.btnStep5Forward), () => step = CafeSessionWizardStep.Finished, () => At(CafeSessionWizardStep.AfterOpen));
			Button(nameof(ICloseCafeSessionView.btnStep10Forward), Close, () => At(CafeSessionWizardStep.Finished));
		}

		public string Register { get; set; }

		public override void OnCard(string card)
		{
			if (awaitingCard && Front.Data.Users.Any(u => u.Card == card && u.IsAdmin))
			{
				awaitingCard = false;
				step = CafeSessionWizardStep.AfterOpen;
			}
		}

		private bool At(CafeSessionWizardStep expected)
		{
			return step == expected && Front.Screens.LastOrDefault() == this;
		}

		private object ReadStep()
		{
			var current = step;
			switch (step)
			{
				case CafeSessionWizardStep.Initial: step = CafeSessionWizardStep.FrontInitialized; break;
				case CafeSessionWizardStep.AfterDelivery: step = CafeSessionWizardStep.BeforeRecalc; break;
				case CafeSessionWizardStep.BeforePrint: step = CafeSessionWizardStep.AfterPrint; break;
				case CafeSessionWizardStep.BeforeClose: step = CafeSessionWizardStep.BeforeFiscalClose; break;
				case CafeSessionWizardStep.BeforeFiscalClose: step = CafeSessionWizardStep.AfterFiscalClose; break;
			}
			return current;
		}

		private void Recount(decimal sum)
		{
			var expected = Front.CashSum(Register);
			if (sum != expected && !recountMismatchShown)
			{
				recountMismatchShown = true;
				Front.Show(new MessageScreen(Front, $"Сумма пересчета {sum:F2} не совпадает с расчетной {expected:F2}. Нажмите «Далее» еще раз, чтобы продолжить."));
				return;
			}
			step = CafeSessionWizardStep.BeforePrint;
			Front.Show(new MessageScreen(Front, "Контрольный пересчет произведен"));
		}

		private new void Close()
		{
			Front.State.OpenRegisters.Remove(Register);
			foreach (var order in Front.State.Orders.Where(o => o.Register == Register))
				order.ShiftClosed = true;
			foreach (var operation in Front.State.CashOperations.Where(c => c.Register == Register))
				operation.ShiftClosed = true;
			Front.Log($"Shift of '{Register}' closed");
			Front.Navigate(new AdditionalOperationsScreen(Front));
		}
	}
}
