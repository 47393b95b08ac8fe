namespace CaldeTec.Services.Helpers
{
    /// <summary>
    /// Number helper
    /// </summary>
    public interface INumberHelper
    {

        /// <summary>
        /// Get number to string in Turkish language
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>Number text</returns>
        string NumberToString(decimal value);


        /// <summary>
        /// Takes and returns decimal, matching the decimal results of the formula calculations.
        /// </summary>
        decimal RoundOff(decimal number);

    }
}
