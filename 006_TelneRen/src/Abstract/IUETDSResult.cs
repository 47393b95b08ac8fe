/*
 * Exposes a nullable numeric result code together with its result message text.
 */
namespace TelneRen.Abstract
{
    public interface IUETDSResult
    {
        int? ResultCode { get; set; }
        string ResultMessage { get; set; }
    }
}
