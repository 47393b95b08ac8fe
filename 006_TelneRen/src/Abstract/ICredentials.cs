/*
 * Exposes a username and password pair that can be read and replaced.
 */
namespace TelneRen.Abstract
{
    public interface ICredentials
    {
        string Username { get; set; }
        string Password { get; set; }
    }
}
