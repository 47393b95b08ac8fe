namespace CaldeTec.Services.Waybills
{
    /// <summary>
    /// Holds no members; every member of IWaybillService is left to unshown code.
    /// </summary>
    public class WaybillService : IWaybillService
    {
    }
}
