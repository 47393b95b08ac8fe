namespace TelneRen.Abstract
{
    /// <summary>
    /// A freight in the service's wire names.
    /// </summary>
    public interface IUETDSWSFreight
    {
    }
}
