#pragma warning disable 1591

namespace TelneRen.UETDSLiveReference {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class surucuVizeOnBasvuruSorguInput {
        
        private string ulkeKoduField;
        
        private string tarihBaslangicField;
        
        private string tarihBitisField;
        
        private string surucuKimlikNoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ulkeKodu {
            get {
                return this.ulkeKoduField;
            }
            set {
                this.ulkeKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tarihBaslangic {
            get {
                return this.tarihBaslangicField;
            }
            set {
                this.tarihBaslangicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tarihBitis {
            get {
                return this.tarihBitisField;
            }
            set {
                this.tarihBitisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string surucuKimlikNo {
            get {
                return this.surucuKimlikNoField;
            }
            set {
                this.surucuKimlikNoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class uetdsEsyaSeferBilgileriInputV3 {
        
        private string plaka1Field;
        
        private string plaka2Field;
        
        private string sofor1TCNoField;
        
        private string sofor2TCNoField;
        
        private string baslangicTarihiField;
        
        private string baslangicSaatiField;
        
        private string bitisTarihiField;
        
        private string bitisSaatiField;
        
        private string firmaSeferNoField;
        
        private string kombineTasimacilikField;
        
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
        public string kombineTasimacilik {
            get {
                return this.kombineTasimacilikField;
            }
            set {
                this.kombineTasimacilikField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class uetdsEsyaYukBilgileriInputV3 {
        
        private string tasimaTuruKoduField;
        
        private string yuklemeUlkeKoduField;
        
        private string yuklemeIlMernisKoduField;
        
        private string yuklemeIlceMernisKoduField;
        
        private string bosaltmaUlkeKoduField;
        
        private string bosaltmaIlMernisKoduField;
        
        private string bosaltmaIlceMernisKoduField;
        
        private string yuklemeTarihiField;
        
        private string yuklemeSaatiField;
        
        private string bosaltmaTarihiField;
        
        private string bosaltmaSaatiField;
        
        private string yukCinsIdField;
        
        private string yukCinsDigerAciklamaField;
        
        private string tehlikeliMaddeTasimaSekliField;
        
        private string muafiyetTuruField;
        
        private string unIdField;
        
        private string yukMiktariField;
        
        private string yukMiktariBirimiField;
        
        private string gonderenUnvanField;
        
        private string gonderenVergiNoField;
        
        private string aliciUnvanField;
        
        private string aliciVergiNoField;
        
        private string firmaYukNoField;
        
        private string bozulabilirGidaYukCinsIdField;
        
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
        public string yuklemeUlkeKodu {
            get {
                return this.yuklemeUlkeKoduField;
            }
            set {
                this.yuklemeUlkeKoduField = value;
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
        public string yukCinsId {
            get {
                return this.yukCinsIdField;
            }
            set {
                this.yukCinsIdField = value;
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
        public string muafiyetTuru {
            get {
                return this.muafiyetTuruField;
            }
            set {
                this.muafiyetTuruField = value;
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
        public string bozulabilirGidaYukCinsId {
            get {
                return this.bozulabilirGidaYukCinsIdField;
            }
            set {
                this.bozulabilirGidaYukCinsIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class uetdsEsyaWsVersiyon {
        
        private string aciklamaField;
        
        private decimal idField;
        
        private bool idFieldSpecified;
        
        private string versiyonField;
        
        private string yayinlanmaTarihiField;
        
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
        public decimal id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string versiyon {
            get {
                return this.versiyonField;
            }
            set {
                this.versiyonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yayinlanmaTarihi {
            get {
                return this.yayinlanmaTarihiField;
            }
            set {
                this.yayinlanmaTarihiField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class uetdsFirmaCezaListe {
        
        private string cezaGerekceField;
        
        private string cezaGirenBolgeField;
        
        private string cezaKesenKurumField;
        
        private string cezaMaddeField;
        
        private string cezaRefIdField;
        
        private string cezaTutariField;
        
        private string firmaUnvanField;
        
        private string istasyonAdiField;
        
        private string plakaField;
        
        private string tebligTarihiField;
        
        private string verilisSaatiField;
        
        private string verilisTarihiField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cezaGerekce {
            get {
                return this.cezaGerekceField;
            }
            set {
                this.cezaGerekceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cezaGirenBolge {
            get {
                return this.cezaGirenBolgeField;
            }
            set {
                this.cezaGirenBolgeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cezaKesenKurum {
            get {
                return this.cezaKesenKurumField;
            }
            set {
                this.cezaKesenKurumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cezaMadde {
            get {
                return this.cezaMaddeField;
            }
            set {
                this.cezaMaddeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cezaRefId {
            get {
                return this.cezaRefIdField;
            }
            set {
                this.cezaRefIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cezaTutari {
            get {
                return this.cezaTutariField;
            }
            set {
                this.cezaTutariField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string firmaUnvan {
            get {
                return this.firmaUnvanField;
            }
            set {
                this.firmaUnvanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string istasyonAdi {
            get {
                return this.istasyonAdiField;
            }
            set {
                this.istasyonAdiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string plaka {
            get {
                return this.plakaField;
            }
            set {
                this.plakaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tebligTarihi {
            get {
                return this.tebligTarihiField;
            }
            set {
                this.tebligTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string verilisSaati {
            get {
                return this.verilisSaatiField;
            }
            set {
                this.verilisSaatiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string verilisTarihi {
            get {
                return this.verilisTarihiField;
            }
            set {
                this.verilisTarihiField = value;
            }
        }
    }
}

#pragma warning restore 1591
