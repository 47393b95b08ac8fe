/*
 * Holds the username and password passed with every UETDSService call.
 */
using TelneRen.Abstract;

namespace TelneRen.Concrete
{
    public class UETDSCredentials : ICredentials
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
