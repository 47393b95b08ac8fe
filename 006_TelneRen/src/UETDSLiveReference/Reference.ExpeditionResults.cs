namespace TelneRen.UETDSLiveReference {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class wsUetdsEsyaYukDetayi {
        
        private string aliciUnvanField;

        private string aliciVergiNoField;

        private string bildirimTarihiField;

        private string bosaltmaIlAdiField;

        private string bosaltmaIlMernisKoduField;

        private string bosaltmaIlceAdiField;

        private string bosaltmaIlceMernisKoduField;

        private string bosaltmaSaatiField;

        private string bosaltmaTarihiField;

        private string bosaltmaUlkeAdiField;

        private string bosaltmaUlkeKoduField;

        private string bozulabilirGidaYukCinsIdField;

        private string durumField;

        private string firmaYukNoField;

        private string gonderenUnvanField;

        private string gonderenVergiNoField;

        private string iptalAciklamaField;

        private string iptalTarihiField;

        private string iptalTurAciklamaField;

        private string iptalTurKoduField;

        private string muafiyetTurAciklamaField;

        private string muafiyetTurKoduField;

        private string sonGuncellemeTarihiField;

        private string tasimaTuruAciklamaField;

        private string tasimaTuruKoduField;

        private string tehlikeliMaddeTasimaSekliField;

        private string tehlikeliMaddeTasimaSekliAciklamaField;

        private string unIdField;

        private string yukCinsAdiField;

        private string yukCinsDigerAciklamaField;

        private long yukCinsIdField;

        private bool yukCinsIdFieldSpecified;

        private long yukIdField;

        private bool yukIdFieldSpecified;

        private string yukMiktariField;

        private string yukMiktariBirimiField;

        private string yuklemeIlAdiField;

        private string yuklemeIlMernisKoduField;

        private string yuklemeIlceAdiField;

        private string yuklemeIlceMernisKoduField;

        private string yuklemeSaatiField;

        private string yuklemeTarihiField;

        private string yuklemeUlkeAdiField;

        private string yuklemeUlkeKoduField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string aliciUnvan {
            get {
                return this.aliciUnvanField;
            }
            set {
                this.aliciUnvanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string aliciVergiNo {
            get {
                return this.aliciVergiNoField;
            }
            set {
                this.aliciVergiNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bildirimTarihi {
            get {
                return this.bildirimTarihiField;
            }
            set {
                this.bildirimTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaIlAdi {
            get {
                return this.bosaltmaIlAdiField;
            }
            set {
                this.bosaltmaIlAdiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaIlMernisKodu {
            get {
                return this.bosaltmaIlMernisKoduField;
            }
            set {
                this.bosaltmaIlMernisKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaIlceAdi {
            get {
                return this.bosaltmaIlceAdiField;
            }
            set {
                this.bosaltmaIlceAdiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaIlceMernisKodu {
            get {
                return this.bosaltmaIlceMernisKoduField;
            }
            set {
                this.bosaltmaIlceMernisKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaSaati {
            get {
                return this.bosaltmaSaatiField;
            }
            set {
                this.bosaltmaSaatiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaTarihi {
            get {
                return this.bosaltmaTarihiField;
            }
            set {
                this.bosaltmaTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaUlkeAdi {
            get {
                return this.bosaltmaUlkeAdiField;
            }
            set {
                this.bosaltmaUlkeAdiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaUlkeKodu {
            get {
                return this.bosaltmaUlkeKoduField;
            }
            set {
                this.bosaltmaUlkeKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bozulabilirGidaYukCinsId {
            get {
                return this.bozulabilirGidaYukCinsIdField;
            }
            set {
                this.bozulabilirGidaYukCinsIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string durum {
            get {
                return this.durumField;
            }
            set {
                this.durumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string firmaYukNo {
            get {
                return this.firmaYukNoField;
            }
            set {
                this.firmaYukNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gonderenUnvan {
            get {
                return this.gonderenUnvanField;
            }
            set {
                this.gonderenUnvanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gonderenVergiNo {
            get {
                return this.gonderenVergiNoField;
            }
            set {
                this.gonderenVergiNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iptalAciklama {
            get {
                return this.iptalAciklamaField;
            }
            set {
                this.iptalAciklamaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iptalTarihi {
            get {
                return this.iptalTarihiField;
            }
            set {
                this.iptalTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iptalTurAciklama {
            get {
                return this.iptalTurAciklamaField;
            }
            set {
                this.iptalTurAciklamaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iptalTurKodu {
            get {
                return this.iptalTurKoduField;
            }
            set {
                this.iptalTurKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string muafiyetTurAciklama {
            get {
                return this.muafiyetTurAciklamaField;
            }
            set {
                this.muafiyetTurAciklamaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string muafiyetTurKodu {
            get {
                return this.muafiyetTurKoduField;
            }
            set {
                this.muafiyetTurKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sonGuncellemeTarihi {
            get {
                return this.sonGuncellemeTarihiField;
            }
            set {
                this.sonGuncellemeTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tasimaTuruAciklama {
            get {
                return this.tasimaTuruAciklamaField;
            }
            set {
                this.tasimaTuruAciklamaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tasimaTuruKodu {
            get {
                return this.tasimaTuruKoduField;
            }
            set {
                this.tasimaTuruKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tehlikeliMaddeTasimaSekli {
            get {
                return this.tehlikeliMaddeTasimaSekliField;
            }
            set {
                this.tehlikeliMaddeTasimaSekliField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tehlikeliMaddeTasimaSekliAciklama {
            get {
                return this.tehlikeliMaddeTasimaSekliAciklamaField;
            }
            set {
                this.tehlikeliMaddeTasimaSekliAciklamaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string unId {
            get {
                return this.unIdField;
            }
            set {
                this.unIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yukCinsAdi {
            get {
                return this.yukCinsAdiField;
            }
            set {
                this.yukCinsAdiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yukCinsDigerAciklama {
            get {
                return this.yukCinsDigerAciklamaField;
            }
            set {
                this.yukCinsDigerAciklamaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long yukCinsId {
            get {
                return this.yukCinsIdField;
            }
            set {
                this.yukCinsIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yukCinsIdSpecified {
            get {
                return this.yukCinsIdFieldSpecified;
            }
            set {
                this.yukCinsIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long yukId {
            get {
                return this.yukIdField;
            }
            set {
                this.yukIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yukIdSpecified {
            get {
                return this.yukIdFieldSpecified;
            }
            set {
                this.yukIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yukMiktari {
            get {
                return this.yukMiktariField;
            }
            set {
                this.yukMiktariField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yukMiktariBirimi {
            get {
                return this.yukMiktariBirimiField;
            }
            set {
                this.yukMiktariBirimiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeIlAdi {
            get {
                return this.yuklemeIlAdiField;
            }
            set {
                this.yuklemeIlAdiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeIlMernisKodu {
            get {
                return this.yuklemeIlMernisKoduField;
            }
            set {
                this.yuklemeIlMernisKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeIlceAdi {
            get {
                return this.yuklemeIlceAdiField;
            }
            set {
                this.yuklemeIlceAdiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeIlceMernisKodu {
            get {
                return this.yuklemeIlceMernisKoduField;
            }
            set {
                this.yuklemeIlceMernisKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeSaati {
            get {
                return this.yuklemeSaatiField;
            }
            set {
                this.yuklemeSaatiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeTarihi {
            get {
                return this.yuklemeTarihiField;
            }
            set {
                this.yuklemeTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeUlkeAdi {
            get {
                return this.yuklemeUlkeAdiField;
            }
            set {
                this.yuklemeUlkeAdiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeUlkeKodu {
            get {
                return this.yuklemeUlkeKoduField;
            }
            set {
                this.yuklemeUlkeKoduField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class wsUetdsEsyaSeferListesi {
        
        private string durumField;

        private string firmaSeferNoField;

        private long seferIdField;

        private bool seferIdFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string durum {
            get {
                return this.durumField;
            }
            set {
                this.durumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string firmaSeferNo {
            get {
                return this.firmaSeferNoField;
            }
            set {
                this.firmaSeferNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long seferId {
            get {
                return this.seferIdField;
            }
            set {
                this.seferIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seferIdSpecified {
            get {
                return this.seferIdFieldSpecified;
            }
            set {
                this.seferIdFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class uetdsParametre {
        
        private string aciklamaField;

        private string koduField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string aciklama {
            get {
                return this.aciklamaField;
            }
            set {
                this.aciklamaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kodu {
            get {
                return this.koduField;
            }
            set {
                this.koduField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class wsUetdsEsyaSeferYukListesi {
        
        private string durumField;

        private string firmaYukNoField;

        private long yukIdField;

        private bool yukIdFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string durum {
            get {
                return this.durumField;
            }
            set {
                this.durumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string firmaYukNo {
            get {
                return this.firmaYukNoField;
            }
            set {
                this.firmaYukNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long yukId {
            get {
                return this.yukIdField;
            }
            set {
                this.yukIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yukIdSpecified {
            get {
                return this.yukIdFieldSpecified;
            }
            set {
                this.yukIdFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class wsUetdsEsyaSeferDetayi {
        
        private string baslangicSaatiField;

        private string baslangicTarihiField;

        private string bildirimTarihiField;

        private string bitisSaatiField;

        private string bitisTarihiField;

        private string durumField;

        private string firmaSeferNoField;

        private string iptalAciklamaField;

        private string iptalTarihiField;

        private string iptalTurAciklamaField;

        private string iptalTurKoduField;

        private string kombineTasimacilikField;

        private string plaka1Field;

        private string plaka2Field;

        private long seferIdField;

        private bool seferIdFieldSpecified;

        private string sofor1TCNoField;

        private string sofor2TCNoField;

        private string sonGuncellemeTarihiField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string baslangicSaati {
            get {
                return this.baslangicSaatiField;
            }
            set {
                this.baslangicSaatiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string baslangicTarihi {
            get {
                return this.baslangicTarihiField;
            }
            set {
                this.baslangicTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bildirimTarihi {
            get {
                return this.bildirimTarihiField;
            }
            set {
                this.bildirimTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bitisSaati {
            get {
                return this.bitisSaatiField;
            }
            set {
                this.bitisSaatiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bitisTarihi {
            get {
                return this.bitisTarihiField;
            }
            set {
                this.bitisTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string durum {
            get {
                return this.durumField;
            }
            set {
                this.durumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string firmaSeferNo {
            get {
                return this.firmaSeferNoField;
            }
            set {
                this.firmaSeferNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iptalAciklama {
            get {
                return this.iptalAciklamaField;
            }
            set {
                this.iptalAciklamaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iptalTarihi {
            get {
                return this.iptalTarihiField;
            }
            set {
                this.iptalTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iptalTurAciklama {
            get {
                return this.iptalTurAciklamaField;
            }
            set {
                this.iptalTurAciklamaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iptalTurKodu {
            get {
                return this.iptalTurKoduField;
            }
            set {
                this.iptalTurKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kombineTasimacilik {
            get {
                return this.kombineTasimacilikField;
            }
            set {
                this.kombineTasimacilikField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string plaka1 {
            get {
                return this.plaka1Field;
            }
            set {
                this.plaka1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string plaka2 {
            get {
                return this.plaka2Field;
            }
            set {
                this.plaka2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long seferId {
            get {
                return this.seferIdField;
            }
            set {
                this.seferIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seferIdSpecified {
            get {
                return this.seferIdFieldSpecified;
            }
            set {
                this.seferIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sofor1TCNo {
            get {
                return this.sofor1TCNoField;
            }
            set {
                this.sofor1TCNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sofor2TCNo {
            get {
                return this.sofor2TCNoField;
            }
            set {
                this.sofor2TCNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sonGuncellemeTarihi {
            get {
                return this.sonGuncellemeTarihiField;
            }
            set {
                this.sonGuncellemeTarihiField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(uetdsEsyaSonucV3))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(uetdsEsyaYeniYukEkleSonucV3))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(uetdsEsyaYukDetayiSonucV3))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(uetdsEsyaSeferListesiSonucV3))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(uetdsEsyaSeferEkleSonucV3))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(uetdsEsyaParamMuafiyetTuruSonuc))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(uetdsEsyaSeferDetayiSonucV3))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class uetdsGenelIslemSonuc {
        
        private int sonucKoduField;

        private string sonucMesajiField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sonucKodu {
            get {
                return this.sonucKoduField;
            }
            set {
                this.sonucKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sonucMesaji {
            get {
                return this.sonucMesajiField;
            }
            set {
                this.sonucMesajiField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class uetdsEsyaSonucV3 : uetdsGenelIslemSonuc {
        
        private int siraField;

        private string firmaYukNoField;

        private long yukIdField;

        private bool yukIdFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sira {
            get {
                return this.siraField;
            }
            set {
                this.siraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string firmaYukNo {
            get {
                return this.firmaYukNoField;
            }
            set {
                this.firmaYukNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long yukId {
            get {
                return this.yukIdField;
            }
            set {
                this.yukIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yukIdSpecified {
            get {
                return this.yukIdFieldSpecified;
            }
            set {
                this.yukIdFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class uetdsEsyaYeniYukEkleSonucV3 : uetdsGenelIslemSonuc {
        
        private uetdsEsyaSonucV3[] uetdsEsyaSonucField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("uetdsEsyaSonuc", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public uetdsEsyaSonucV3[] uetdsEsyaSonuc {
            get {
                return this.uetdsEsyaSonucField;
            }
            set {
                this.uetdsEsyaSonucField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class uetdsEsyaYukDetayiSonucV3 : uetdsGenelIslemSonuc {
        
        private wsUetdsEsyaSeferDetayi seferDetayiField;

        private wsUetdsEsyaYukDetayi yukDetayiField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public wsUetdsEsyaSeferDetayi seferDetayi {
            get {
                return this.seferDetayiField;
            }
            set {
                this.seferDetayiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public wsUetdsEsyaYukDetayi yukDetayi {
            get {
                return this.yukDetayiField;
            }
            set {
                this.yukDetayiField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class uetdsEsyaSeferListesiSonucV3 : uetdsGenelIslemSonuc {
        
        private wsUetdsEsyaSeferListesi[] seferListesiField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("seferListesi", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsUetdsEsyaSeferListesi[] seferListesi {
            get {
                return this.seferListesiField;
            }
            set {
                this.seferListesiField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class uetdsEsyaSeferEkleSonucV3 : uetdsGenelIslemSonuc {
        
        private long seferIdField;

        private bool seferIdFieldSpecified;

        private string firmaSeferNoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long seferId {
            get {
                return this.seferIdField;
            }
            set {
                this.seferIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seferIdSpecified {
            get {
                return this.seferIdFieldSpecified;
            }
            set {
                this.seferIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string firmaSeferNo {
            get {
                return this.firmaSeferNoField;
            }
            set {
                this.firmaSeferNoField = value;
            }
        }
    }
}
