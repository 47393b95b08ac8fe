namespace CaldeTec.Core.Configuration
{
    /// <summary>
    /// Setting interface: a class whose properties are stored as Setting rows
    /// </summary>
    public interface ISettings
    {
    }
}
