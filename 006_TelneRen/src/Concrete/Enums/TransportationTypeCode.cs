namespace TelneRen.Concrete.Enums
{
    /// <summary>
    /// How a load travels; sent as its number in tasimaTuruKodu.
    /// </summary>
    public enum TransportationTypeCode
    {
        /// <summary>
        /// The whole vehicle carries this load.
        /// </summary>
        All = 1,

        /// <summary>
        /// The load shares the vehicle with others.
        /// </summary>
        Part = 2
    }
}
