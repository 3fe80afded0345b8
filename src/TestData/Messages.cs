namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// Front's message texts that tests compare.
    /// </summary>
    public static class Messages
    {
        public const string DeleteNonFiscalPrepaymentMsg = "Нефискальная предоплата удалена";
    }
}
