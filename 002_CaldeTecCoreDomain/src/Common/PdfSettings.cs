/*
 * PDF output settings: two logo picture ids, a letter page size switch and a font file name. Unset
 * ints default to zero.
 */
using CaldeTec.Core.Configuration;

namespace CaldeTec.Core.Domain.Common
{
    public class PdfSettings : ISettings
    {
        public int LogoPictureId { get; set; }
        public int SecondLogoPictureId { get; set; }
        public bool LetterPageSizeEnabled { get; set; }
        public string FontFileName { get; set; }


    }
}
