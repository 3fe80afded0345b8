/*
 * Names the four payment types a test can pick: cash, bank card, write-off and non-cash.
 */
namespace Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon
{
	public enum PaymentType
	{
		Cash,
		BankCard,
		WriteOffType,
		NonCash
	}
}
