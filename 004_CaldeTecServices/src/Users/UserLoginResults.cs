namespace CaldeTec.Services.Users
{
    /// <summary>
    /// Result of a login attempt
    /// </summary>
    public enum UserLoginResults
    {
        /// <summary>
        /// Login successful
        /// </summary>
        Successful = 1,
        /// <summary>
        /// No user with the e-mail
        /// </summary>
        UserNotExist = 2,
        /// <summary>
        /// Wrong password
        /// </summary>
        WrongPassword = 3,
        /// <summary>
        /// Account has not been activated (an activation token is pending)
        /// </summary>
        NotActivated = 4,
        /// <summary>
        /// User is deleted
        /// </summary>
        Deleted = 5,
        /// <summary>
        /// User has no active role
        /// </summary>
        NotRegistered = 6,
        /// <summary>
        /// User is not active
        /// </summary>
        NotActive = 7,
    }
}
