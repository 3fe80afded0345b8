/*
 * Names payment cases covering zero payments, incompatible discounts, prepayments, and several
 * change payment types.
 */
namespace Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon
{
	public enum PaymentConditions
	{
		ClickYesIfZeroPaymentExist,
		ClickNoIfZeroPaymentExist,
		PayWithZeroPayment,
		DeleteZeroPayment,
		CancelZeroPayment,
		IncompatibleDiscountExists,
		UncombinablePrepaymentExists,
		FullSumPrepayment,
		DeleteExceedingPrepaymet,
		CancelIfExceedingPrepayment,
		ZeroPaymentAsDiscount,
		SeveralChangePaymentTypes
	}
}
