namespace CaldeTec.Core.Configuration
{
    /// <summary>
    /// Startup configuration handed to the engine and the dependency registrars
    /// </summary>
    public partial class AppConfig
    {
    }
}
