namespace TelneRen.Abstract
{
    /// <summary>
    /// A trip in the service's wire names.
    /// </summary>
    public interface IUETDSWSExpedition
    {
    }
}
