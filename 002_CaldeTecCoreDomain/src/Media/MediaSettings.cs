using CaldeTec.Core.Configuration;

namespace CaldeTec.Core.Domain.Media
{
    /// <summary>
    /// Media settings: where uploaded document files are kept.
    /// </summary>
    public class MediaSettings : ISettings
    {
        public string DefaultFileDirectoryPath { get; set; }
        public int DefaultFolderNumber { get; set; }
    }
}
