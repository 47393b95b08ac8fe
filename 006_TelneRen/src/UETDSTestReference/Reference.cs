namespace TelneRen.UETDSTestReference {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class surucuVizeOnBasvuruSorguInput {
        
        private string ulkeKoduField;
        
        private string tarihBaslangicField;
        
        private string tarihBitisField;
        
        private string surucuKimlikNoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ulkeKodu {
            get {
                return this.ulkeKoduField;
            }
            set {
                this.ulkeKoduField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tarihBaslangic {
            get {
                return this.tarihBaslangicField;
            }
            set {
                this.tarihBaslangicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tarihBitis {
            get {
                return this.tarihBitisField;
            }
            set {
                this.tarihBitisField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string plaka1 {
            get {
                return this.plaka1Field;
            }
            set {
                this.plaka1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string plaka2 {
            get {
                return this.plaka2Field;
            }
            set {
                this.plaka2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sofor1TCNo {
            get {
                return this.sofor1TCNoField;
            }
            set {
                this.sofor1TCNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sofor2TCNo {
            get {
                return this.sofor2TCNoField;
            }
            set {
                this.sofor2TCNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string baslangicTarihi {
            get {
                return this.baslangicTarihiField;
            }
            set {
                this.baslangicTarihiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string baslangicSaati {
            get {
                return this.baslangicSaatiField;
            }
            set {
                this.baslangicSaatiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bitisTarihi {
            get {
                return this.bitisTarihiField;
            }
            set {
                this.bitisTarihiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bitisSaati {
            get {
                return this.bitisSaatiField;
            }
            set {
                this.bitisSaatiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string firmaSeferNo {
            get {
                return this.firmaSeferNoField;
            }
            set {
                this.firmaSeferNoField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tasimaTuruKodu {
            get {
                return this.tasimaTuruKoduField;
            }
            set {
                this.tasimaTuruKoduField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeUlkeKodu {
            get {
                return this.yuklemeUlkeKoduField;
            }
            set {
                this.yuklemeUlkeKoduField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeIlMernisKodu {
            get {
                return this.yuklemeIlMernisKoduField;
            }
            set {
                this.yuklemeIlMernisKoduField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeIlceMernisKodu {
            get {
                return this.yuklemeIlceMernisKoduField;
            }
            set {
                this.yuklemeIlceMernisKoduField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaUlkeKodu {
            get {
                return this.bosaltmaUlkeKoduField;
            }
            set {
                this.bosaltmaUlkeKoduField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaIlMernisKodu {
            get {
                return this.bosaltmaIlMernisKoduField;
            }
            set {
                this.bosaltmaIlMernisKoduField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaIlceMernisKodu {
            get {
                return this.bosaltmaIlceMernisKoduField;
            }
            set {
                this.bosaltmaIlceMernisKoduField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeTarihi {
            get {
                return this.yuklemeTarihiField;
            }
            set {
                this.yuklemeTarihiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yuklemeSaati {
            get {
                return this.yuklemeSaatiField;
            }
            set {
                this.yuklemeSaatiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaTarihi {
            get {
                return this.bosaltmaTarihiField;
            }
            set {
                this.bosaltmaTarihiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bosaltmaSaati {
            get {
                return this.bosaltmaSaatiField;
            }
            set {
                this.bosaltmaSaatiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yukCinsId {
            get {
                return this.yukCinsIdField;
            }
            set {
                this.yukCinsIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yukCinsDigerAciklama {
            get {
                return this.yukCinsDigerAciklamaField;
            }
            set {
                this.yukCinsDigerAciklamaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tehlikeliMaddeTasimaSekli {
            get {
                return this.tehlikeliMaddeTasimaSekliField;
            }
            set {
                this.tehlikeliMaddeTasimaSekliField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string muafiyetTuru {
            get {
                return this.muafiyetTuruField;
            }
            set {
                this.muafiyetTuruField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string unId {
            get {
                return this.unIdField;
            }
            set {
                this.unIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yukMiktari {
            get {
                return this.yukMiktariField;
            }
            set {
                this.yukMiktariField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yukMiktariBirimi {
            get {
                return this.yukMiktariBirimiField;
            }
            set {
                this.yukMiktariBirimiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gonderenUnvan {
            get {
                return this.gonderenUnvanField;
            }
            set {
                this.gonderenUnvanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gonderenVergiNo {
            get {
                return this.gonderenVergiNoField;
            }
            set {
                this.gonderenVergiNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string aliciUnvan {
            get {
                return this.aliciUnvanField;
            }
            set {
                this.aliciUnvanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string aliciVergiNo {
            get {
                return this.aliciVergiNoField;
            }
            set {
                this.aliciVergiNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string firmaYukNo {
            get {
                return this.firmaYukNoField;
            }
            set {
                this.firmaYukNoField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class uetdsEsyaWsVersiyon {
        
        private string aciklamaField;
        
        private decimal idField;
        
        private bool idFieldSpecified;
        
        private string versiyonField;
        
        private string yayinlanmaTarihiField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string aciklama {
            get {
                return this.aciklamaField;
            }
            set {
                this.aciklamaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string versiyon {
            get {
                return this.versiyonField;
            }
            set {
                this.versiyonField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cezaGerekce {
            get {
                return this.cezaGerekceField;
            }
            set {
                this.cezaGerekceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cezaGirenBolge {
            get {
                return this.cezaGirenBolgeField;
            }
            set {
                this.cezaGirenBolgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cezaKesenKurum {
            get {
                return this.cezaKesenKurumField;
            }
            set {
                this.cezaKesenKurumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cezaMadde {
            get {
                return this.cezaMaddeField;
            }
            set {
                this.cezaMaddeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cezaRefId {
            get {
                return this.cezaRefIdField;
            }
            set {
                this.cezaRefIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cezaTutari {
            get {
                return this.cezaTutariField;
            }
            set {
                this.cezaTutariField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string firmaUnvan {
            get {
                return this.firmaUnvanField;
            }
            set {
                this.firmaUnvanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string istasyonAdi {
            get {
                return this.istasyonAdiField;
            }
            set {
                this.istasyonAdiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string plaka {
            get {
                return this.plakaField;
            }
            set {
                this.plakaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tebligTarihi {
            get {
                return this.tebligTarihiField;
            }
            set {
                this.tebligTarihiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string verilisSaati {
            get {
                return this.verilisSaatiField;
            }
            set {
                this.verilisSaatiField = value;
            }
        }
        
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
