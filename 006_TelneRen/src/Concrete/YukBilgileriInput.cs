/*
 * Declares a freight record for XML serialization, with each property bound to a fixed element
 * name. Its 23 properties follow UETDSFreight's order one for one. The types differ in three
 * places: TasimaTuruKodu and YukMiktariBirimi are strings where UETDSFreight holds enums, and
 * YukCinsId is a long where UETDSFreight holds an enum.
 */
using TelneRen.Abstract;
using System.Xml.Serialization;

namespace TelneRen.Concrete
{
    public class YukBilgileriInput : IUETDSWSFreight
    {
        /// <summary>
        /// Is a string here, while the matching UETDSFreight property is a TransportationTypeCode
        /// enum.
        /// </summary>
        [XmlElement(ElementName = "tasimaTuruKodu")]
        public string TasimaTuruKodu { get; set; }

        [XmlElement(ElementName = "gonderenVergiNo")]
        public string GonderenVergiNo { get; set; }

        [XmlElement(ElementName = "gonderenUnvan")]
        public string GonderenUnvan { get; set; }

        [XmlElement(ElementName = "aliciVergiNo")]
        public string AliciVergiNo { get; set; }

        [XmlElement(ElementName = "aliciUnvan")]
        public string AliciUnvan { get; set; }

        [XmlElement(ElementName = "yuklemeUlkeKodu")]
        public string YuklemeUlkeKodu { get; set; }

        /// <summary>
        /// As a non-nullable int, the four Mernis code properties are always serialized; an unset
        /// one is written as 0, never omitted.
        /// </summary>
        [XmlElement(ElementName = "yuklemeIlMernisKodu")]
        public int YuklemeIlMernisKodu { get; set; }

        [XmlElement(ElementName = "yuklemeIlceMernisKodu")]
        public int YuklemeIlceMernisKodu { get; set; }

        [XmlElement(ElementName = "bosaltmaUlkeKodu")]
        public string BosaltmaUlkeKodu { get; set; }

        [XmlElement(ElementName = "bosaltmaIlMernisKodu")]
        public int BosaltmaIlMernisKodu { get; set; }

        [XmlElement(ElementName = "bosaltmaIlceMernisKodu")]
        public int BosaltmaIlceMernisKodu { get; set; }

        [XmlElement(ElementName = "yuklemeTarihi")]
        public string YuklemeTarihi { get; set; }

        [XmlElement(ElementName = "yuklemeSaati")]
        public string YuklemeSaati { get; set; }

        [XmlElement(ElementName = "bosaltmaTarihi")]
        public string BosaltmaTarihi { get; set; }

        [XmlElement(ElementName = "bosaltmaSaati")]
        public string BosaltmaSaati { get; set; }

        /// <summary>
        /// Is a long, so an unset value is written as 0, like the int codes above.
        /// </summary>
        [XmlElement(ElementName = "yukCinsId")]
        public long YukCinsId { get; set; }

        [XmlElement(ElementName = "yukCinsDigerAciklama")]
        public string YukCinsDigerAciklama { get; set; }

        /// <summary>
        /// Is a string here, while UETDSFreight holds a FreightQuantityUnit enum.
        /// </summary>
        [XmlElement(ElementName = "yukMiktariBirimi")]
        public string YukMiktariBirimi { get; set; }

        [XmlElement(ElementName = "yukMiktari")]
        public string YukMiktari { get; set; }

        /// <summary>
        /// Matches UETDSFreight.UNId by name and type; nothing here checks it is numeric.
        /// </summary>
        [XmlElement(ElementName = "unId")]
        public string UNId { get; set; }

        [XmlElement(ElementName = "tehlikeliMaddeTasimaSekli")]
        public string TehlikeliMaddeTasimaSekli { get; set; }

        [XmlElement(ElementName = "firmaYukNo")]
        public string FirmaYukNo { get; set; }

        /// <summary>
        /// Is a string with no constraint here, matching UETDSFreight.ExamptionType.
        /// </summary>
        [XmlElement(ElementName = "muafiyetTuru")]
        public string MuafiyetTuru { get; set; }
    }
}
