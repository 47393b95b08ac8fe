/*
 * Supplies the human-readable field labels that both validators pass to string.Format with an
 * ErrorMessageTemplete pattern, giving one label per checked field. Each getter returns a fixed
 * string literal, so a label can be changed in one place and every message that uses it follows.
 */
namespace TelneRen.Concrete.Constants.Errors
{
    public static class ErrorField
    {
        /// <summary>
        /// Username and Password use the same spelling as the ICredentials property names.
        /// </summary>
        public static string Username { get { return "Username"; } }
        public static string Password { get { return "Password"; } }
        /// <summary>
        /// Labels are plain phrases placed at the start of a sentence, so this one yields "Plate 1
        /// cannot be null or empty.".
        /// </summary>
        public static string Plate1 { get { return "Plate 1"; } }
        public static string Driver1IdentityNumber { get { return "First driver identity number"; } }
        public static string StartedDate { get { return "Started date"; } }
        public static string StartedTime { get { return "Started time"; } }
        public static string FinishedDate { get { return "Finished date"; } }
        public static string FinishedTime { get { return "Finished time"; } }
        public static string SenderName { get { return "Sender name"; } }
        public static string ReceiverName { get { return "Receiver name"; } }
        public static string LoadingCountryCode { get { return "Loading country code"; } }
        public static string LoadingCityCode { get { return "Loading city code"; } }
        public static string LoadingDistrictCode { get { return "Loading district code"; } }
        public static string UnloadingCountryCode { get { return "Unloading country code"; } }
        public static string UnloadingCityCode { get { return "Unloading city code"; } }
        public static string UnloadingDistrictCode { get { return "Unloading district code"; } }
        public static string LoadingDate { get { return "Loading date"; } }
        public static string LoadingTime { get { return "Loading time"; } }
        public static string UnloadingDate { get { return "Unloading date"; } }
        public static string UnloadingTime { get { return "Unloading time"; } }
        public static string FreightQuantity { get { return "Freight quantity"; } }
        public static string RejectionTypeId { get { return "Rejection type id"; } }
    }
}
