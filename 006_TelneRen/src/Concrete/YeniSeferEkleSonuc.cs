/*
 * Holds SonucKodu, SonucMesaji, SeferId and FirmaSeferNo; SonucKodu is a plain int, so it reads 0
 * when unset.
 */
using TelneRen.Abstract;

namespace TelneRen.Concrete
{
    public class YeniSeferEkleSonuc : IUETDSWSResult
    {
        public int SonucKodu { get; set; }
        public string SonucMesaji { get; set; }
        public long SeferId { get; set; }
        public string FirmaSeferNo { get; set; }
    }
}
