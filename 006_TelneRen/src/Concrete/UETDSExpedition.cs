/*
 * Declares two nine-field expedition shapes. UETDSExpedition is the caller-facing one.
 * SeferBilgileriInput holds the same fields in the same order, with XmlElement names for XML
 * serialization.
 */
using TelneRen.Abstract;
using System.Xml.Serialization;

namespace TelneRen.Concrete
{
    public class UETDSExpedition : IUETDSExpedition
    {
        public string Plate1 { get; set; }
        public string Plate2 { get; set; }
        public string Driver1IdentityNumber { get; set; }
        public string Driver2IdentityNumber { get; set; }
        public string FirmExpeditionNumber { get; set; }
        /// <summary>
        /// Dates and times are plain strings, so no format is enforced by this type.
        /// </summary>
        public string StartedDate { get; set; }
        public string StartedTime { get; set; }
        public string FinishedDate { get; set; }
        public string FinishedTime { get; set; }
    }

    /// <summary>
    /// Has no validator in UETDSService; only UETDSExpedition is checked there.
    /// </summary>
    public class SeferBilgileriInput : IUETDSWSExpedition
    {
        [XmlElement(ElementName = "plaka1")]
        public string Plaka1 { get; set; }

        [XmlElement(ElementName = "plaka2")]
        public string Plaka2 { get; set; }

        /// <summary>
        /// With XmlSerializer, the element name replaces the property name, so Sofor1TC is written
        /// as a sofor1TCNo element.
        /// </summary>
        [XmlElement(ElementName = "sofor1TCNo")]
        public string Sofor1TC { get; set; }

        [XmlElement(ElementName = "sofor2TCNo")]
        public string Sofor2TC { get; set; }

        [XmlElement(ElementName = "firmaSeferNo")]
        public string FirmaSeferNo { get; set; }

        [XmlElement(ElementName = "baslangicTarihi")]
        public string BaslangicTarihi { get; set; }

        [XmlElement(ElementName = "baslangicSaati")]
        public string BaslangicSaati { get; set; }

        [XmlElement(ElementName = "bitisTarihi")]
        public string BitisTarihi { get; set; }

        [XmlElement(ElementName = "bitisSaati")]
        public string BitisSaati { get; set; }
    }
}
