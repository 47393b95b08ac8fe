namespace CaldeTec.Core.Domain.Users
{
    /// <summary>
    /// System names of the built-in users that act for the system, not for a person.
    /// </summary>
    public static class SystemUserNames
    {
        public static string SearchEngine { get { return "SearchEngine"; } }
        public static string BackgroundTask { get { return "BackgroundTask"; } }
    }
}
