/*
 * Names the stages of a new delivery, from unsaved and empty to prepared.
 */
namespace Brarovo.Front.Automation.Tests.Framework.Common.DeliveryCommon
{
    public enum NewDeliveryState
	{
		DeliveryNotSavedAndEmpty,
		DeliveryNotSavedAndWithRequiredFields,
		DeliveryTimeToCook,
		DeliveryPrint,
		DeliveryPrepared
	}
}
