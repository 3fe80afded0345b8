namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// Users as the front has them configured.
    /// </summary>
    public static class Users
    {
        public static readonly User Admin = new User("Администратор", "100500", "1111");
    }
}
