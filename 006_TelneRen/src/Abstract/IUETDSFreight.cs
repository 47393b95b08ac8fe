namespace TelneRen.Abstract
{
    /// <summary>
    /// A freight in caller-facing names.
    /// </summary>
    public interface IUETDSFreight
    {
    }
}
