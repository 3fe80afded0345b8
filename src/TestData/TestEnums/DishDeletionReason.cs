namespace Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums
{
    /// <summary>
    /// A reason for deleting a dish, by its display name.
    /// </summary>
    public sealed class DishDeletionReason
    {
        public string Name { get; }

        public DishDeletionReason(string dishDeletionReasonName)
        {
            Name = dishDeletionReasonName;
        }
    }
}
