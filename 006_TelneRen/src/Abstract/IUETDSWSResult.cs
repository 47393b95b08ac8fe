namespace TelneRen.Abstract
{
    /// <summary>
    /// A result in the service's wire names.
    /// </summary>
    public interface IUETDSWSResult
    {
    }
}
