/*
 * Holds composite format strings whose {0} placeholder is filled with an ErrorField label.
 */
namespace TelneRen.Concrete.Constants.Errors
{
    public static class ErrorMessageTemplete
    {
        public static string FieldCannotBeNullOrEmpty { get { return "{0} cannot be null or empty."; } }
        public static string FieldCannotBeLowerOrEqualThanZero { get { return "{0} cannot be negative"; } }

    }
}
