namespace TelneRen.Concrete.Enums
{
    /// <summary>
    /// Unit of a load's quantity, sent as its friendly name in yukMiktariBirimi.
    /// </summary>
    public enum FreightQuantityUnit
    {
        /// <summary>
        /// Kilogram.
        /// </summary>
        Kg = 1
    }
}
