namespace TelneRen.Abstract
{
    /// <summary>
    /// A trip in caller-facing names.
    /// </summary>
    public interface IUETDSExpedition
    {
    }
}
