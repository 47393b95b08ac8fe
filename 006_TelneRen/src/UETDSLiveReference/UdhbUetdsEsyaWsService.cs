namespace TelneRen.UETDSLiveReference {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UdhbUetdsEsyaWsServicePortBinding", Namespace="http://uetds.unetws.udhb.gov.tr/")]
    public partial class UdhbUetdsEsyaWsService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback vizeOnBasvuruSurucuEkleOperationCompleted;
        private System.Threading.SendOrPostCallback yetkiBelgesiKontrolOperationCompleted;
        private System.Threading.SendOrPostCallback iptalTurleriOperationCompleted;
        private System.Threading.SendOrPostCallback paramTehlikeliMaddeTasimaSekliOperationCompleted;
        private System.Threading.SendOrPostCallback paramYukTuruOperationCompleted;
        private System.Threading.SendOrPostCallback meslekiYeterlilikSorgulaOperationCompleted;
        private System.Threading.SendOrPostCallback firmaIletisimBilgisiSilOperationCompleted;
        private System.Threading.SendOrPostCallback firmaCezaSorgulaOperationCompleted;
        private System.Threading.SendOrPostCallback firmaIletisimBilgisiEkleOperationCompleted;
        private System.Threading.SendOrPostCallback seferAktifEtV3OperationCompleted;
        private System.Threading.SendOrPostCallback ipSilOperationCompleted;
        private System.Threading.SendOrPostCallback webServisVersiyonOperationCompleted;
        private System.Threading.SendOrPostCallback vizeOnBasvuruIptalOperationCompleted;
        private System.Threading.SendOrPostCallback seferDetayiV3OperationCompleted;
        private System.Threading.SendOrPostCallback yukIptalEtV3OperationCompleted;
        private System.Threading.SendOrPostCallback aracMuayeneSorgulaOperationCompleted;
        private System.Threading.SendOrPostCallback paramTasimaTurleriOperationCompleted;
        private System.Threading.SendOrPostCallback seferIptalTurleriOperationCompleted;
        private System.Threading.SendOrPostCallback yukDetayiV3OperationCompleted;
        private System.Threading.SendOrPostCallback yukDuzenleV3OperationCompleted;
        private System.Threading.SendOrPostCallback yeniSeferEkleV3OperationCompleted;
        private System.Threading.SendOrPostCallback seferListesiV3OperationCompleted;
        private System.Threading.SendOrPostCallback vizeOnBasvuruListeleOperationCompleted;
        private System.Threading.SendOrPostCallback firmaIletisimBilgisiListeleOperationCompleted;
        private System.Threading.SendOrPostCallback paramTehlikeMaddeMuafiyetTurleriOperationCompleted;
        private System.Threading.SendOrPostCallback firmaUyarmaSorgulaOperationCompleted;
        private System.Threading.SendOrPostCallback paramYukTuruBozulabilirGidaOperationCompleted;
        private System.Threading.SendOrPostCallback vizeOnBasvuruDetayOperationCompleted;
        private System.Threading.SendOrPostCallback yukAktifEtV3OperationCompleted;
        private System.Threading.SendOrPostCallback seferDuzenleV3OperationCompleted;
        private System.Threading.SendOrPostCallback ipTanimlaOperationCompleted;
        private System.Threading.SendOrPostCallback sefereYukEkleV3OperationCompleted;
        private System.Threading.SendOrPostCallback vizeOnBasvuruOperationCompleted;
        private System.Threading.SendOrPostCallback paramYukBirimiOperationCompleted;
        private System.Threading.SendOrPostCallback servisTestOperationCompleted;
        private System.Threading.SendOrPostCallback seferIptalEtV3OperationCompleted;
        private System.Threading.SendOrPostCallback seferRaporuV3OperationCompleted;
        private System.Threading.SendOrPostCallback ipListeleOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;
        
        public UdhbUetdsEsyaWsService() {
            this.Url = global::TelneRen.Properties.Settings.Default.TelneRen_UETDSLiveReference_UdhbUetdsEsyaWsService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event vizeOnBasvuruSurucuEkleCompletedEventHandler vizeOnBasvuruSurucuEkleCompleted;
        
        public event yetkiBelgesiKontrolCompletedEventHandler yetkiBelgesiKontrolCompleted;
        
        public event iptalTurleriCompletedEventHandler iptalTurleriCompleted;
        
        public event paramTehlikeliMaddeTasimaSekliCompletedEventHandler paramTehlikeliMaddeTasimaSekliCompleted;
        
        public event paramYukTuruCompletedEventHandler paramYukTuruCompleted;
        
        public event meslekiYeterlilikSorgulaCompletedEventHandler meslekiYeterlilikSorgulaCompleted;
        
        public event firmaIletisimBilgisiSilCompletedEventHandler firmaIletisimBilgisiSilCompleted;
        
        public event firmaCezaSorgulaCompletedEventHandler firmaCezaSorgulaCompleted;
        
        public event firmaIletisimBilgisiEkleCompletedEventHandler firmaIletisimBilgisiEkleCompleted;
        
        public event seferAktifEtV3CompletedEventHandler seferAktifEtV3Completed;
        
        public event ipSilCompletedEventHandler ipSilCompleted;
        
        public event webServisVersiyonCompletedEventHandler webServisVersiyonCompleted;
        
        public event vizeOnBasvuruIptalCompletedEventHandler vizeOnBasvuruIptalCompleted;
        
        public event seferDetayiV3CompletedEventHandler seferDetayiV3Completed;
        
        public event yukIptalEtV3CompletedEventHandler yukIptalEtV3Completed;
        
        public event aracMuayeneSorgulaCompletedEventHandler aracMuayeneSorgulaCompleted;
        
        public event paramTasimaTurleriCompletedEventHandler paramTasimaTurleriCompleted;
        
        public event seferIptalTurleriCompletedEventHandler seferIptalTurleriCompleted;
        
        public event yukDetayiV3CompletedEventHandler yukDetayiV3Completed;
        
        public event yukDuzenleV3CompletedEventHandler yukDuzenleV3Completed;
        
        public event yeniSeferEkleV3CompletedEventHandler yeniSeferEkleV3Completed;
        
        public event seferListesiV3CompletedEventHandler seferListesiV3Completed;
        
        public event vizeOnBasvuruListeleCompletedEventHandler vizeOnBasvuruListeleCompleted;
        
        public event firmaIletisimBilgisiListeleCompletedEventHandler firmaIletisimBilgisiListeleCompleted;
        
        public event paramTehlikeMaddeMuafiyetTurleriCompletedEventHandler paramTehlikeMaddeMuafiyetTurleriCompleted;
        
        public event firmaUyarmaSorgulaCompletedEventHandler firmaUyarmaSorgulaCompleted;
        
        public event paramYukTuruBozulabilirGidaCompletedEventHandler paramYukTuruBozulabilirGidaCompleted;
        
        public event vizeOnBasvuruDetayCompletedEventHandler vizeOnBasvuruDetayCompleted;
        
        public event yukAktifEtV3CompletedEventHandler yukAktifEtV3Completed;
        
        public event seferDuzenleV3CompletedEventHandler seferDuzenleV3Completed;
        
        public event ipTanimlaCompletedEventHandler ipTanimlaCompleted;
        
        public event sefereYukEkleV3CompletedEventHandler sefereYukEkleV3Completed;
        
        public event vizeOnBasvuruCompletedEventHandler vizeOnBasvuruCompleted;
        
        public event paramYukBirimiCompletedEventHandler paramYukBirimiCompleted;
        
        public event servisTestCompletedEventHandler servisTestCompleted;
        
        public event seferIptalEtV3CompletedEventHandler seferIptalEtV3Completed;
        
        public event seferRaporuV3CompletedEventHandler seferRaporuV3Completed;
        
        public event ipListeleCompletedEventHandler ipListeleCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/vizeOnBasvuruSurucuEkle", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsVizeSurucuEkleSonuc vizeOnBasvuruSurucuEkle([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vizeOnBasvuruNo, [System.Xml.Serialization.XmlElementAttribute("surucuBilgileriInput", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsVizeSurucuBilgileri[] surucuBilgileriInput) {
            object[] results = this.Invoke("vizeOnBasvuruSurucuEkle", new object[] {
                        wsuser,
                        vizeOnBasvuruNo,
                        surucuBilgileriInput});
            return ((uetdsVizeSurucuEkleSonuc)(results[0]));
        }
        
        public void vizeOnBasvuruSurucuEkleAsync(uetdsYtsUser wsuser, string vizeOnBasvuruNo, uetdsVizeSurucuBilgileri[] surucuBilgileriInput) {
            this.vizeOnBasvuruSurucuEkleAsync(wsuser, vizeOnBasvuruNo, surucuBilgileriInput, null);
        }
        
        public void vizeOnBasvuruSurucuEkleAsync(uetdsYtsUser wsuser, string vizeOnBasvuruNo, uetdsVizeSurucuBilgileri[] surucuBilgileriInput, object userState) {
            if ((this.vizeOnBasvuruSurucuEkleOperationCompleted == null)) {
                this.vizeOnBasvuruSurucuEkleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnvizeOnBasvuruSurucuEkleOperationCompleted);
            }
            this.InvokeAsync("vizeOnBasvuruSurucuEkle", new object[] {
                        wsuser,
                        vizeOnBasvuruNo,
                        surucuBilgileriInput}, this.vizeOnBasvuruSurucuEkleOperationCompleted, userState);
        }
        
        private void OnvizeOnBasvuruSurucuEkleOperationCompleted(object arg) {
            if ((this.vizeOnBasvuruSurucuEkleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vizeOnBasvuruSurucuEkleCompleted(this, new vizeOnBasvuruSurucuEkleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/yetkiBelgesiKontrol", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsFirmaSonuc yetkiBelgesiKontrol([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string plaka) {
            object[] results = this.Invoke("yetkiBelgesiKontrol", new object[] {
                        wsuser,
                        plaka});
            return ((uetdsFirmaSonuc)(results[0]));
        }
        
        public void yetkiBelgesiKontrolAsync(uetdsYtsUser wsuser, string plaka) {
            this.yetkiBelgesiKontrolAsync(wsuser, plaka, null);
        }
        
        public void yetkiBelgesiKontrolAsync(uetdsYtsUser wsuser, string plaka, object userState) {
            if ((this.yetkiBelgesiKontrolOperationCompleted == null)) {
                this.yetkiBelgesiKontrolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnyetkiBelgesiKontrolOperationCompleted);
            }
            this.InvokeAsync("yetkiBelgesiKontrol", new object[] {
                        wsuser,
                        plaka}, this.yetkiBelgesiKontrolOperationCompleted, userState);
        }
        
        private void OnyetkiBelgesiKontrolOperationCompleted(object arg) {
            if ((this.yetkiBelgesiKontrolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.yetkiBelgesiKontrolCompleted(this, new yetkiBelgesiKontrolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/iptalTurleri", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaParamIptalTuruSonuc iptalTurleri([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser) {
            object[] results = this.Invoke("iptalTurleri", new object[] {
                        wsuser});
            return ((uetdsEsyaParamIptalTuruSonuc)(results[0]));
        }
        
        public void iptalTurleriAsync(uetdsYtsUser wsuser) {
            this.iptalTurleriAsync(wsuser, null);
        }
        
        public void iptalTurleriAsync(uetdsYtsUser wsuser, object userState) {
            if ((this.iptalTurleriOperationCompleted == null)) {
                this.iptalTurleriOperationCompleted = new System.Threading.SendOrPostCallback(this.OniptalTurleriOperationCompleted);
            }
            this.InvokeAsync("iptalTurleri", new object[] {
                        wsuser}, this.iptalTurleriOperationCompleted, userState);
        }
        
        private void OniptalTurleriOperationCompleted(object arg) {
            if ((this.iptalTurleriCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.iptalTurleriCompleted(this, new iptalTurleriCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/paramTehlikeliMaddeTasimaSekli", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaParamTehlikeliMaddeTasimaSekliSonuc paramTehlikeliMaddeTasimaSekli([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser) {
            object[] results = this.Invoke("paramTehlikeliMaddeTasimaSekli", new object[] {
                        wsuser});
            return ((uetdsEsyaParamTehlikeliMaddeTasimaSekliSonuc)(results[0]));
        }
        
        public void paramTehlikeliMaddeTasimaSekliAsync(uetdsYtsUser wsuser) {
            this.paramTehlikeliMaddeTasimaSekliAsync(wsuser, null);
        }
        
        public void paramTehlikeliMaddeTasimaSekliAsync(uetdsYtsUser wsuser, object userState) {
            if ((this.paramTehlikeliMaddeTasimaSekliOperationCompleted == null)) {
                this.paramTehlikeliMaddeTasimaSekliOperationCompleted = new System.Threading.SendOrPostCallback(this.OnparamTehlikeliMaddeTasimaSekliOperationCompleted);
            }
            this.InvokeAsync("paramTehlikeliMaddeTasimaSekli", new object[] {
                        wsuser}, this.paramTehlikeliMaddeTasimaSekliOperationCompleted, userState);
        }
        
        private void OnparamTehlikeliMaddeTasimaSekliOperationCompleted(object arg) {
            if ((this.paramTehlikeliMaddeTasimaSekliCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.paramTehlikeliMaddeTasimaSekliCompleted(this, new paramTehlikeliMaddeTasimaSekliCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/paramYukTuru", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaParamEsyaTurSonuc paramYukTuru([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tasimaTuruKodu) {
            object[] results = this.Invoke("paramYukTuru", new object[] {
                        wsuser,
                        tasimaTuruKodu});
            return ((uetdsEsyaParamEsyaTurSonuc)(results[0]));
        }
        
        public void paramYukTuruAsync(uetdsYtsUser wsuser, string tasimaTuruKodu) {
            this.paramYukTuruAsync(wsuser, tasimaTuruKodu, null);
        }
        
        public void paramYukTuruAsync(uetdsYtsUser wsuser, string tasimaTuruKodu, object userState) {
            if ((this.paramYukTuruOperationCompleted == null)) {
                this.paramYukTuruOperationCompleted = new System.Threading.SendOrPostCallback(this.OnparamYukTuruOperationCompleted);
            }
            this.InvokeAsync("paramYukTuru", new object[] {
                        wsuser,
                        tasimaTuruKodu}, this.paramYukTuruOperationCompleted, userState);
        }
        
        private void OnparamYukTuruOperationCompleted(object arg) {
            if ((this.paramYukTuruCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.paramYukTuruCompleted(this, new paramYukTuruCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/meslekiYeterlilikSorgula", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsMesSorguSonuc meslekiYeterlilikSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string kimlikNo) {
            object[] results = this.Invoke("meslekiYeterlilikSorgula", new object[] {
                        wsuser,
                        kimlikNo});
            return ((uetdsMesSorguSonuc)(results[0]));
        }
        
        public void meslekiYeterlilikSorgulaAsync(uetdsYtsUser wsuser, string kimlikNo) {
            this.meslekiYeterlilikSorgulaAsync(wsuser, kimlikNo, null);
        }
        
        public void meslekiYeterlilikSorgulaAsync(uetdsYtsUser wsuser, string kimlikNo, object userState) {
            if ((this.meslekiYeterlilikSorgulaOperationCompleted == null)) {
                this.meslekiYeterlilikSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmeslekiYeterlilikSorgulaOperationCompleted);
            }
            this.InvokeAsync("meslekiYeterlilikSorgula", new object[] {
                        wsuser,
                        kimlikNo}, this.meslekiYeterlilikSorgulaOperationCompleted, userState);
        }
        
        private void OnmeslekiYeterlilikSorgulaOperationCompleted(object arg) {
            if ((this.meslekiYeterlilikSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.meslekiYeterlilikSorgulaCompleted(this, new meslekiYeterlilikSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsyts/firmaIletisimBilgisiSil", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsGenelIslemSonuc firmaIletisimBilgisiSil([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long firmaIletisimId) {
            object[] results = this.Invoke("firmaIletisimBilgisiSil", new object[] {
                        wsuser,
                        firmaIletisimId});
            return ((uetdsGenelIslemSonuc)(results[0]));
        }
        
        public void firmaIletisimBilgisiSilAsync(uetdsYtsUser wsuser, long firmaIletisimId) {
            this.firmaIletisimBilgisiSilAsync(wsuser, firmaIletisimId, null);
        }
        
        public void firmaIletisimBilgisiSilAsync(uetdsYtsUser wsuser, long firmaIletisimId, object userState) {
            if ((this.firmaIletisimBilgisiSilOperationCompleted == null)) {
                this.firmaIletisimBilgisiSilOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfirmaIletisimBilgisiSilOperationCompleted);
            }
            this.InvokeAsync("firmaIletisimBilgisiSil", new object[] {
                        wsuser,
                        firmaIletisimId}, this.firmaIletisimBilgisiSilOperationCompleted, userState);
        }
        
        private void OnfirmaIletisimBilgisiSilOperationCompleted(object arg) {
            if ((this.firmaIletisimBilgisiSilCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.firmaIletisimBilgisiSilCompleted(this, new firmaIletisimBilgisiSilCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/firmaCezaSorgula", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsFirmaCezaListeSonuc firmaCezaSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsFirmaCezaSorguInput cezaSorgulaInput) {
            object[] results = this.Invoke("firmaCezaSorgula", new object[] {
                        wsuser,
                        cezaSorgulaInput});
            return ((uetdsFirmaCezaListeSonuc)(results[0]));
        }
        
        public void firmaCezaSorgulaAsync(uetdsYtsUser wsuser, uetdsFirmaCezaSorguInput cezaSorgulaInput) {
            this.firmaCezaSorgulaAsync(wsuser, cezaSorgulaInput, null);
        }
        
        public void firmaCezaSorgulaAsync(uetdsYtsUser wsuser, uetdsFirmaCezaSorguInput cezaSorgulaInput, object userState) {
            if ((this.firmaCezaSorgulaOperationCompleted == null)) {
                this.firmaCezaSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfirmaCezaSorgulaOperationCompleted);
            }
            this.InvokeAsync("firmaCezaSorgula", new object[] {
                        wsuser,
                        cezaSorgulaInput}, this.firmaCezaSorgulaOperationCompleted, userState);
        }
        
        private void OnfirmaCezaSorgulaOperationCompleted(object arg) {
            if ((this.firmaCezaSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.firmaCezaSorgulaCompleted(this, new firmaCezaSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsyts/firmaIletisimBilgisiEkle", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsGenelIslemSonuc firmaIletisimBilgisiEkle([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsFirmaIletisimInput iletisimInput) {
            object[] results = this.Invoke("firmaIletisimBilgisiEkle", new object[] {
                        wsuser,
                        iletisimInput});
            return ((uetdsGenelIslemSonuc)(results[0]));
        }
        
        public void firmaIletisimBilgisiEkleAsync(uetdsYtsUser wsuser, uetdsFirmaIletisimInput iletisimInput) {
            this.firmaIletisimBilgisiEkleAsync(wsuser, iletisimInput, null);
        }
        
        public void firmaIletisimBilgisiEkleAsync(uetdsYtsUser wsuser, uetdsFirmaIletisimInput iletisimInput, object userState) {
            if ((this.firmaIletisimBilgisiEkleOperationCompleted == null)) {
                this.firmaIletisimBilgisiEkleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfirmaIletisimBilgisiEkleOperationCompleted);
            }
            this.InvokeAsync("firmaIletisimBilgisiEkle", new object[] {
                        wsuser,
                        iletisimInput}, this.firmaIletisimBilgisiEkleOperationCompleted, userState);
        }
        
        private void OnfirmaIletisimBilgisiEkleOperationCompleted(object arg) {
            if ((this.firmaIletisimBilgisiEkleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.firmaIletisimBilgisiEkleCompleted(this, new firmaIletisimBilgisiEkleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/seferAktifEtV3", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsGenelIslemSonuc seferAktifEtV3([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long seferId) {
            object[] results = this.Invoke("seferAktifEtV3", new object[] {
                        wsuser,
                        seferId});
            return ((uetdsGenelIslemSonuc)(results[0]));
        }
        
        public void seferAktifEtV3Async(uetdsYtsUser wsuser, long seferId) {
            this.seferAktifEtV3Async(wsuser, seferId, null);
        }
        
        public void seferAktifEtV3Async(uetdsYtsUser wsuser, long seferId, object userState) {
            if ((this.seferAktifEtV3OperationCompleted == null)) {
                this.seferAktifEtV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnseferAktifEtV3OperationCompleted);
            }
            this.InvokeAsync("seferAktifEtV3", new object[] {
                        wsuser,
                        seferId}, this.seferAktifEtV3OperationCompleted, userState);
        }
        
        private void OnseferAktifEtV3OperationCompleted(object arg) {
            if ((this.seferAktifEtV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.seferAktifEtV3Completed(this, new seferAktifEtV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/ipSil", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsGenelIslemSonuc ipSil([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long ipId) {
            object[] results = this.Invoke("ipSil", new object[] {
                        wsuser,
                        ipId});
            return ((uetdsGenelIslemSonuc)(results[0]));
        }
        
        public void ipSilAsync(uetdsYtsUser wsuser, long ipId) {
            this.ipSilAsync(wsuser, ipId, null);
        }
        
        public void ipSilAsync(uetdsYtsUser wsuser, long ipId, object userState) {
            if ((this.ipSilOperationCompleted == null)) {
                this.ipSilOperationCompleted = new System.Threading.SendOrPostCallback(this.OnipSilOperationCompleted);
            }
            this.InvokeAsync("ipSil", new object[] {
                        wsuser,
                        ipId}, this.ipSilOperationCompleted, userState);
        }
        
        private void OnipSilOperationCompleted(object arg) {
            if ((this.ipSilCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ipSilCompleted(this, new ipSilCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/webServisVersiyon", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsWSVersiyonSonuc webServisVersiyon([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser) {
            object[] results = this.Invoke("webServisVersiyon", new object[] {
                        wsuser});
            return ((uetdsWSVersiyonSonuc)(results[0]));
        }
        
        public void webServisVersiyonAsync(uetdsYtsUser wsuser) {
            this.webServisVersiyonAsync(wsuser, null);
        }
        
        public void webServisVersiyonAsync(uetdsYtsUser wsuser, object userState) {
            if ((this.webServisVersiyonOperationCompleted == null)) {
                this.webServisVersiyonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnwebServisVersiyonOperationCompleted);
            }
            this.InvokeAsync("webServisVersiyon", new object[] {
                        wsuser}, this.webServisVersiyonOperationCompleted, userState);
        }
        
        private void OnwebServisVersiyonOperationCompleted(object arg) {
            if ((this.webServisVersiyonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.webServisVersiyonCompleted(this, new webServisVersiyonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/vizeOnBasvuruIptal", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsGenelIslemSonuc vizeOnBasvuruIptal([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vizeOnBasvuruNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string aciklama) {
            object[] results = this.Invoke("vizeOnBasvuruIptal", new object[] {
                        wsuser,
                        vizeOnBasvuruNo,
                        aciklama});
            return ((uetdsGenelIslemSonuc)(results[0]));
        }
        
        public void vizeOnBasvuruIptalAsync(uetdsYtsUser wsuser, string vizeOnBasvuruNo, string aciklama) {
            this.vizeOnBasvuruIptalAsync(wsuser, vizeOnBasvuruNo, aciklama, null);
        }
        
        public void vizeOnBasvuruIptalAsync(uetdsYtsUser wsuser, string vizeOnBasvuruNo, string aciklama, object userState) {
            if ((this.vizeOnBasvuruIptalOperationCompleted == null)) {
                this.vizeOnBasvuruIptalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnvizeOnBasvuruIptalOperationCompleted);
            }
            this.InvokeAsync("vizeOnBasvuruIptal", new object[] {
                        wsuser,
                        vizeOnBasvuruNo,
                        aciklama}, this.vizeOnBasvuruIptalOperationCompleted, userState);
        }
        
        private void OnvizeOnBasvuruIptalOperationCompleted(object arg) {
            if ((this.vizeOnBasvuruIptalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vizeOnBasvuruIptalCompleted(this, new vizeOnBasvuruIptalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/seferDetayiV3", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaSeferDetayiSonucV3 seferDetayiV3([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long seferId) {
            object[] results = this.Invoke("seferDetayiV3", new object[] {
                        wsuser,
                        seferId});
            return ((uetdsEsyaSeferDetayiSonucV3)(results[0]));
        }
        
        public void seferDetayiV3Async(uetdsYtsUser wsuser, long seferId) {
            this.seferDetayiV3Async(wsuser, seferId, null);
        }
        
        public void seferDetayiV3Async(uetdsYtsUser wsuser, long seferId, object userState) {
            if ((this.seferDetayiV3OperationCompleted == null)) {
                this.seferDetayiV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnseferDetayiV3OperationCompleted);
            }
            this.InvokeAsync("seferDetayiV3", new object[] {
                        wsuser,
                        seferId}, this.seferDetayiV3OperationCompleted, userState);
        }
        
        private void OnseferDetayiV3OperationCompleted(object arg) {
            if ((this.seferDetayiV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.seferDetayiV3Completed(this, new seferDetayiV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/yukIptalEtV3", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsGenelIslemSonuc yukIptalEtV3([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long yukId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string yukIptalTurKodu, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string yukIptalAciklama) {
            object[] results = this.Invoke("yukIptalEtV3", new object[] {
                        wsuser,
                        yukId,
                        yukIptalTurKodu,
                        yukIptalAciklama});
            return ((uetdsGenelIslemSonuc)(results[0]));
        }
        
        public void yukIptalEtV3Async(uetdsYtsUser wsuser, long yukId, string yukIptalTurKodu, string yukIptalAciklama) {
            this.yukIptalEtV3Async(wsuser, yukId, yukIptalTurKodu, yukIptalAciklama, null);
        }
        
        public void yukIptalEtV3Async(uetdsYtsUser wsuser, long yukId, string yukIptalTurKodu, string yukIptalAciklama, object userState) {
            if ((this.yukIptalEtV3OperationCompleted == null)) {
                this.yukIptalEtV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnyukIptalEtV3OperationCompleted);
            }
            this.InvokeAsync("yukIptalEtV3", new object[] {
                        wsuser,
                        yukId,
                        yukIptalTurKodu,
                        yukIptalAciklama}, this.yukIptalEtV3OperationCompleted, userState);
        }
        
        private void OnyukIptalEtV3OperationCompleted(object arg) {
            if ((this.yukIptalEtV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.yukIptalEtV3Completed(this, new yukIptalEtV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/aracMuayeneSorgula", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsMuayeneSorguSonuc aracMuayeneSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string plaka) {
            object[] results = this.Invoke("aracMuayeneSorgula", new object[] {
                        wsuser,
                        plaka});
            return ((uetdsMuayeneSorguSonuc)(results[0]));
        }
        
        public void aracMuayeneSorgulaAsync(uetdsYtsUser wsuser, string plaka) {
            this.aracMuayeneSorgulaAsync(wsuser, plaka, null);
        }
        
        public void aracMuayeneSorgulaAsync(uetdsYtsUser wsuser, string plaka, object userState) {
            if ((this.aracMuayeneSorgulaOperationCompleted == null)) {
                this.aracMuayeneSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaracMuayeneSorgulaOperationCompleted);
            }
            this.InvokeAsync("aracMuayeneSorgula", new object[] {
                        wsuser,
                        plaka}, this.aracMuayeneSorgulaOperationCompleted, userState);
        }
        
        private void OnaracMuayeneSorgulaOperationCompleted(object arg) {
            if ((this.aracMuayeneSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.aracMuayeneSorgulaCompleted(this, new aracMuayeneSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/paramTasimaTurleri", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaParamTasimaTuruSonuc paramTasimaTurleri([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser) {
            object[] results = this.Invoke("paramTasimaTurleri", new object[] {
                        wsuser});
            return ((uetdsEsyaParamTasimaTuruSonuc)(results[0]));
        }
        
        public void paramTasimaTurleriAsync(uetdsYtsUser wsuser) {
            this.paramTasimaTurleriAsync(wsuser, null);
        }
        
        public void paramTasimaTurleriAsync(uetdsYtsUser wsuser, object userState) {
            if ((this.paramTasimaTurleriOperationCompleted == null)) {
                this.paramTasimaTurleriOperationCompleted = new System.Threading.SendOrPostCallback(this.OnparamTasimaTurleriOperationCompleted);
            }
            this.InvokeAsync("paramTasimaTurleri", new object[] {
                        wsuser}, this.paramTasimaTurleriOperationCompleted, userState);
        }
        
        private void OnparamTasimaTurleriOperationCompleted(object arg) {
            if ((this.paramTasimaTurleriCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.paramTasimaTurleriCompleted(this, new paramTasimaTurleriCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/seferIptalTurleri", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaParamIptalTuruSonuc seferIptalTurleri([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser) {
            object[] results = this.Invoke("seferIptalTurleri", new object[] {
                        wsuser});
            return ((uetdsEsyaParamIptalTuruSonuc)(results[0]));
        }
        
        public void seferIptalTurleriAsync(uetdsYtsUser wsuser) {
            this.seferIptalTurleriAsync(wsuser, null);
        }
        
        public void seferIptalTurleriAsync(uetdsYtsUser wsuser, object userState) {
            if ((this.seferIptalTurleriOperationCompleted == null)) {
                this.seferIptalTurleriOperationCompleted = new System.Threading.SendOrPostCallback(this.OnseferIptalTurleriOperationCompleted);
            }
            this.InvokeAsync("seferIptalTurleri", new object[] {
                        wsuser}, this.seferIptalTurleriOperationCompleted, userState);
        }
        
        private void OnseferIptalTurleriOperationCompleted(object arg) {
            if ((this.seferIptalTurleriCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.seferIptalTurleriCompleted(this, new seferIptalTurleriCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/yukDetayiV3", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaYukDetayiSonucV3 yukDetayiV3([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long yukId) {
            object[] results = this.Invoke("yukDetayiV3", new object[] {
                        wsuser,
                        yukId});
            return ((uetdsEsyaYukDetayiSonucV3)(results[0]));
        }
        
        public void yukDetayiV3Async(uetdsYtsUser wsuser, long yukId) {
            this.yukDetayiV3Async(wsuser, yukId, null);
        }
        
        public void yukDetayiV3Async(uetdsYtsUser wsuser, long yukId, object userState) {
            if ((this.yukDetayiV3OperationCompleted == null)) {
                this.yukDetayiV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnyukDetayiV3OperationCompleted);
            }
            this.InvokeAsync("yukDetayiV3", new object[] {
                        wsuser,
                        yukId}, this.yukDetayiV3OperationCompleted, userState);
        }
        
        private void OnyukDetayiV3OperationCompleted(object arg) {
            if ((this.yukDetayiV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.yukDetayiV3Completed(this, new yukDetayiV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/yukDuzenleV3", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsGenelIslemSonuc yukDuzenleV3([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long yukId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsEsyaYukBilgileriInputV3 yukBilgileriInput) {
            object[] results = this.Invoke("yukDuzenleV3", new object[] {
                        wsuser,
                        yukId,
                        yukBilgileriInput});
            return ((uetdsGenelIslemSonuc)(results[0]));
        }
        
        public void yukDuzenleV3Async(uetdsYtsUser wsuser, long yukId, uetdsEsyaYukBilgileriInputV3 yukBilgileriInput) {
            this.yukDuzenleV3Async(wsuser, yukId, yukBilgileriInput, null);
        }
        
        public void yukDuzenleV3Async(uetdsYtsUser wsuser, long yukId, uetdsEsyaYukBilgileriInputV3 yukBilgileriInput, object userState) {
            if ((this.yukDuzenleV3OperationCompleted == null)) {
                this.yukDuzenleV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnyukDuzenleV3OperationCompleted);
            }
            this.InvokeAsync("yukDuzenleV3", new object[] {
                        wsuser,
                        yukId,
                        yukBilgileriInput}, this.yukDuzenleV3OperationCompleted, userState);
        }
        
        private void OnyukDuzenleV3OperationCompleted(object arg) {
            if ((this.yukDuzenleV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.yukDuzenleV3Completed(this, new yukDuzenleV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/yeniSeferEkleV3", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaSeferEkleSonucV3 yeniSeferEkleV3([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsEsyaSeferBilgileriInputV3 seferBilgileriInput) {
            object[] results = this.Invoke("yeniSeferEkleV3", new object[] {
                        wsuser,
                        seferBilgileriInput});
            return ((uetdsEsyaSeferEkleSonucV3)(results[0]));
        }
        
        public void yeniSeferEkleV3Async(uetdsYtsUser wsuser, uetdsEsyaSeferBilgileriInputV3 seferBilgileriInput) {
            this.yeniSeferEkleV3Async(wsuser, seferBilgileriInput, null);
        }
        
        public void yeniSeferEkleV3Async(uetdsYtsUser wsuser, uetdsEsyaSeferBilgileriInputV3 seferBilgileriInput, object userState) {
            if ((this.yeniSeferEkleV3OperationCompleted == null)) {
                this.yeniSeferEkleV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnyeniSeferEkleV3OperationCompleted);
            }
            this.InvokeAsync("yeniSeferEkleV3", new object[] {
                        wsuser,
                        seferBilgileriInput}, this.yeniSeferEkleV3OperationCompleted, userState);
        }
        
        private void OnyeniSeferEkleV3OperationCompleted(object arg) {
            if ((this.yeniSeferEkleV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.yeniSeferEkleV3Completed(this, new yeniSeferEkleV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/seferListesiV3", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaSeferListesiSonucV3 seferListesiV3([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string seferBaslangicTarihi, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string plaka) {
            object[] results = this.Invoke("seferListesiV3", new object[] {
                        wsuser,
                        seferBaslangicTarihi,
                        plaka});
            return ((uetdsEsyaSeferListesiSonucV3)(results[0]));
        }
        
        public void seferListesiV3Async(uetdsYtsUser wsuser, string seferBaslangicTarihi, string plaka) {
            this.seferListesiV3Async(wsuser, seferBaslangicTarihi, plaka, null);
        }
        
        public void seferListesiV3Async(uetdsYtsUser wsuser, string seferBaslangicTarihi, string plaka, object userState) {
            if ((this.seferListesiV3OperationCompleted == null)) {
                this.seferListesiV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnseferListesiV3OperationCompleted);
            }
            this.InvokeAsync("seferListesiV3", new object[] {
                        wsuser,
                        seferBaslangicTarihi,
                        plaka}, this.seferListesiV3OperationCompleted, userState);
        }
        
        private void OnseferListesiV3OperationCompleted(object arg) {
            if ((this.seferListesiV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.seferListesiV3Completed(this, new seferListesiV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/vizeOnBasvuruListele", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsVizeBasvuruListeSonuc vizeOnBasvuruListele([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] surucuVizeOnBasvuruSorguInput surucuVizeOnBasvuruSorguInput) {
            object[] results = this.Invoke("vizeOnBasvuruListele", new object[] {
                        wsuser,
                        surucuVizeOnBasvuruSorguInput});
            return ((uetdsVizeBasvuruListeSonuc)(results[0]));
        }
        
        public void vizeOnBasvuruListeleAsync(uetdsYtsUser wsuser, surucuVizeOnBasvuruSorguInput surucuVizeOnBasvuruSorguInput) {
            this.vizeOnBasvuruListeleAsync(wsuser, surucuVizeOnBasvuruSorguInput, null);
        }
        
        public void vizeOnBasvuruListeleAsync(uetdsYtsUser wsuser, surucuVizeOnBasvuruSorguInput surucuVizeOnBasvuruSorguInput, object userState) {
            if ((this.vizeOnBasvuruListeleOperationCompleted == null)) {
                this.vizeOnBasvuruListeleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnvizeOnBasvuruListeleOperationCompleted);
            }
            this.InvokeAsync("vizeOnBasvuruListele", new object[] {
                        wsuser,
                        surucuVizeOnBasvuruSorguInput}, this.vizeOnBasvuruListeleOperationCompleted, userState);
        }
        
        private void OnvizeOnBasvuruListeleOperationCompleted(object arg) {
            if ((this.vizeOnBasvuruListeleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vizeOnBasvuruListeleCompleted(this, new vizeOnBasvuruListeleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsyts/firmaIletisimBilgisiListele", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsFirmaIletisimListeSonuc firmaIletisimBilgisiListele([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser) {
            object[] results = this.Invoke("firmaIletisimBilgisiListele", new object[] {
                        wsuser});
            return ((uetdsFirmaIletisimListeSonuc)(results[0]));
        }
        
        public void firmaIletisimBilgisiListeleAsync(uetdsYtsUser wsuser) {
            this.firmaIletisimBilgisiListeleAsync(wsuser, null);
        }
        
        public void firmaIletisimBilgisiListeleAsync(uetdsYtsUser wsuser, object userState) {
            if ((this.firmaIletisimBilgisiListeleOperationCompleted == null)) {
                this.firmaIletisimBilgisiListeleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfirmaIletisimBilgisiListeleOperationCompleted);
            }
            this.InvokeAsync("firmaIletisimBilgisiListele", new object[] {
                        wsuser}, this.firmaIletisimBilgisiListeleOperationCompleted, userState);
        }
        
        private void OnfirmaIletisimBilgisiListeleOperationCompleted(object arg) {
            if ((this.firmaIletisimBilgisiListeleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.firmaIletisimBilgisiListeleCompleted(this, new firmaIletisimBilgisiListeleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/paramTehlikeMaddeMuafiyetTurleri", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaParamMuafiyetTuruSonuc paramTehlikeMaddeMuafiyetTurleri([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser) {
            object[] results = this.Invoke("paramTehlikeMaddeMuafiyetTurleri", new object[] {
                        wsuser});
            return ((uetdsEsyaParamMuafiyetTuruSonuc)(results[0]));
        }
        
        public void paramTehlikeMaddeMuafiyetTurleriAsync(uetdsYtsUser wsuser) {
            this.paramTehlikeMaddeMuafiyetTurleriAsync(wsuser, null);
        }
        
        public void paramTehlikeMaddeMuafiyetTurleriAsync(uetdsYtsUser wsuser, object userState) {
            if ((this.paramTehlikeMaddeMuafiyetTurleriOperationCompleted == null)) {
                this.paramTehlikeMaddeMuafiyetTurleriOperationCompleted = new System.Threading.SendOrPostCallback(this.OnparamTehlikeMaddeMuafiyetTurleriOperationCompleted);
            }
            this.InvokeAsync("paramTehlikeMaddeMuafiyetTurleri", new object[] {
                        wsuser}, this.paramTehlikeMaddeMuafiyetTurleriOperationCompleted, userState);
        }
        
        private void OnparamTehlikeMaddeMuafiyetTurleriOperationCompleted(object arg) {
            if ((this.paramTehlikeMaddeMuafiyetTurleriCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.paramTehlikeMaddeMuafiyetTurleriCompleted(this, new paramTehlikeMaddeMuafiyetTurleriCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/firmaUyarmaSorgula", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsFirmaUyarmaListeSonuc firmaUyarmaSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsFirmaUyarmaSorguInput uyarmaSorgulaInput) {
            object[] results = this.Invoke("firmaUyarmaSorgula", new object[] {
                        wsuser,
                        uyarmaSorgulaInput});
            return ((uetdsFirmaUyarmaListeSonuc)(results[0]));
        }
        
        public void firmaUyarmaSorgulaAsync(uetdsYtsUser wsuser, uetdsFirmaUyarmaSorguInput uyarmaSorgulaInput) {
            this.firmaUyarmaSorgulaAsync(wsuser, uyarmaSorgulaInput, null);
        }
        
        public void firmaUyarmaSorgulaAsync(uetdsYtsUser wsuser, uetdsFirmaUyarmaSorguInput uyarmaSorgulaInput, object userState) {
            if ((this.firmaUyarmaSorgulaOperationCompleted == null)) {
                this.firmaUyarmaSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfirmaUyarmaSorgulaOperationCompleted);
            }
            this.InvokeAsync("firmaUyarmaSorgula", new object[] {
                        wsuser,
                        uyarmaSorgulaInput}, this.firmaUyarmaSorgulaOperationCompleted, userState);
        }
        
        private void OnfirmaUyarmaSorgulaOperationCompleted(object arg) {
            if ((this.firmaUyarmaSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.firmaUyarmaSorgulaCompleted(this, new firmaUyarmaSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaParamBozulabilirGidaTurSonuc paramYukTuruBozulabilirGida([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser) {
            object[] results = this.Invoke("paramYukTuruBozulabilirGida", new object[] {
                        wsuser});
            return ((uetdsEsyaParamBozulabilirGidaTurSonuc)(results[0]));
        }
        
        public void paramYukTuruBozulabilirGidaAsync(uetdsYtsUser wsuser) {
            this.paramYukTuruBozulabilirGidaAsync(wsuser, null);
        }
        
        public void paramYukTuruBozulabilirGidaAsync(uetdsYtsUser wsuser, object userState) {
            if ((this.paramYukTuruBozulabilirGidaOperationCompleted == null)) {
                this.paramYukTuruBozulabilirGidaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnparamYukTuruBozulabilirGidaOperationCompleted);
            }
            this.InvokeAsync("paramYukTuruBozulabilirGida", new object[] {
                        wsuser}, this.paramYukTuruBozulabilirGidaOperationCompleted, userState);
        }
        
        private void OnparamYukTuruBozulabilirGidaOperationCompleted(object arg) {
            if ((this.paramYukTuruBozulabilirGidaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.paramYukTuruBozulabilirGidaCompleted(this, new paramYukTuruBozulabilirGidaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/vizeOnBasvuruDetay", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsVizeBasvuruDetaySonuc vizeOnBasvuruDetay([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vizeOnBasvuruNo) {
            object[] results = this.Invoke("vizeOnBasvuruDetay", new object[] {
                        wsuser,
                        vizeOnBasvuruNo});
            return ((uetdsVizeBasvuruDetaySonuc)(results[0]));
        }
        
        public void vizeOnBasvuruDetayAsync(uetdsYtsUser wsuser, string vizeOnBasvuruNo) {
            this.vizeOnBasvuruDetayAsync(wsuser, vizeOnBasvuruNo, null);
        }
        
        public void vizeOnBasvuruDetayAsync(uetdsYtsUser wsuser, string vizeOnBasvuruNo, object userState) {
            if ((this.vizeOnBasvuruDetayOperationCompleted == null)) {
                this.vizeOnBasvuruDetayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnvizeOnBasvuruDetayOperationCompleted);
            }
            this.InvokeAsync("vizeOnBasvuruDetay", new object[] {
                        wsuser,
                        vizeOnBasvuruNo}, this.vizeOnBasvuruDetayOperationCompleted, userState);
        }
        
        private void OnvizeOnBasvuruDetayOperationCompleted(object arg) {
            if ((this.vizeOnBasvuruDetayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vizeOnBasvuruDetayCompleted(this, new vizeOnBasvuruDetayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/yukAktifEtV3", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsGenelIslemSonuc yukAktifEtV3([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long yukId) {
            object[] results = this.Invoke("yukAktifEtV3", new object[] {
                        wsuser,
                        yukId});
            return ((uetdsGenelIslemSonuc)(results[0]));
        }
        
        public void yukAktifEtV3Async(uetdsYtsUser wsuser, long yukId) {
            this.yukAktifEtV3Async(wsuser, yukId, null);
        }
        
        public void yukAktifEtV3Async(uetdsYtsUser wsuser, long yukId, object userState) {
            if ((this.yukAktifEtV3OperationCompleted == null)) {
                this.yukAktifEtV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnyukAktifEtV3OperationCompleted);
            }
            this.InvokeAsync("yukAktifEtV3", new object[] {
                        wsuser,
                        yukId}, this.yukAktifEtV3OperationCompleted, userState);
        }
        
        private void OnyukAktifEtV3OperationCompleted(object arg) {
            if ((this.yukAktifEtV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.yukAktifEtV3Completed(this, new yukAktifEtV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/seferDuzenleV3", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsGenelIslemSonuc seferDuzenleV3([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long seferId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsEsyaSeferBilgileriInputV3 seferBilgileriInput) {
            object[] results = this.Invoke("seferDuzenleV3", new object[] {
                        wsuser,
                        seferId,
                        seferBilgileriInput});
            return ((uetdsGenelIslemSonuc)(results[0]));
        }
        
        public void seferDuzenleV3Async(uetdsYtsUser wsuser, long seferId, uetdsEsyaSeferBilgileriInputV3 seferBilgileriInput) {
            this.seferDuzenleV3Async(wsuser, seferId, seferBilgileriInput, null);
        }
        
        public void seferDuzenleV3Async(uetdsYtsUser wsuser, long seferId, uetdsEsyaSeferBilgileriInputV3 seferBilgileriInput, object userState) {
            if ((this.seferDuzenleV3OperationCompleted == null)) {
                this.seferDuzenleV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnseferDuzenleV3OperationCompleted);
            }
            this.InvokeAsync("seferDuzenleV3", new object[] {
                        wsuser,
                        seferId,
                        seferBilgileriInput}, this.seferDuzenleV3OperationCompleted, userState);
        }
        
        private void OnseferDuzenleV3OperationCompleted(object arg) {
            if ((this.seferDuzenleV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.seferDuzenleV3Completed(this, new seferDuzenleV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/ipTanimla", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsGenelIslemSonuc ipTanimla([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ipBaslangic, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ipBitis) {
            object[] results = this.Invoke("ipTanimla", new object[] {
                        wsuser,
                        ipBaslangic,
                        ipBitis});
            return ((uetdsGenelIslemSonuc)(results[0]));
        }
        
        public void ipTanimlaAsync(uetdsYtsUser wsuser, string ipBaslangic, string ipBitis) {
            this.ipTanimlaAsync(wsuser, ipBaslangic, ipBitis, null);
        }
        
        public void ipTanimlaAsync(uetdsYtsUser wsuser, string ipBaslangic, string ipBitis, object userState) {
            if ((this.ipTanimlaOperationCompleted == null)) {
                this.ipTanimlaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnipTanimlaOperationCompleted);
            }
            this.InvokeAsync("ipTanimla", new object[] {
                        wsuser,
                        ipBaslangic,
                        ipBitis}, this.ipTanimlaOperationCompleted, userState);
        }
        
        private void OnipTanimlaOperationCompleted(object arg) {
            if ((this.ipTanimlaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ipTanimlaCompleted(this, new ipTanimlaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/sefereYukEkleV3", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaYeniYukEkleSonucV3 sefereYukEkleV3([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long seferId, [System.Xml.Serialization.XmlElementAttribute("yukBilgileriInputList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsEsyaYukBilgileriInputV3[] yukBilgileriInputList) {
            object[] results = this.Invoke("sefereYukEkleV3", new object[] {
                        wsuser,
                        seferId,
                        yukBilgileriInputList});
            return ((uetdsEsyaYeniYukEkleSonucV3)(results[0]));
        }
        
        public void sefereYukEkleV3Async(uetdsYtsUser wsuser, long seferId, uetdsEsyaYukBilgileriInputV3[] yukBilgileriInputList) {
            this.sefereYukEkleV3Async(wsuser, seferId, yukBilgileriInputList, null);
        }
        
        public void sefereYukEkleV3Async(uetdsYtsUser wsuser, long seferId, uetdsEsyaYukBilgileriInputV3[] yukBilgileriInputList, object userState) {
            if ((this.sefereYukEkleV3OperationCompleted == null)) {
                this.sefereYukEkleV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnsefereYukEkleV3OperationCompleted);
            }
            this.InvokeAsync("sefereYukEkleV3", new object[] {
                        wsuser,
                        seferId,
                        yukBilgileriInputList}, this.sefereYukEkleV3OperationCompleted, userState);
        }
        
        private void OnsefereYukEkleV3OperationCompleted(object arg) {
            if ((this.sefereYukEkleV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sefereYukEkleV3Completed(this, new sefereYukEkleV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/vizeOnBasvuru", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsSurucuVizeBasvuruSonuc vizeOnBasvuru([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsSurucuVizeBasvuruInput vizeBasvuruInput) {
            object[] results = this.Invoke("vizeOnBasvuru", new object[] {
                        wsuser,
                        vizeBasvuruInput});
            return ((uetdsSurucuVizeBasvuruSonuc)(results[0]));
        }
        
        public void vizeOnBasvuruAsync(uetdsYtsUser wsuser, uetdsSurucuVizeBasvuruInput vizeBasvuruInput) {
            this.vizeOnBasvuruAsync(wsuser, vizeBasvuruInput, null);
        }
        
        public void vizeOnBasvuruAsync(uetdsYtsUser wsuser, uetdsSurucuVizeBasvuruInput vizeBasvuruInput, object userState) {
            if ((this.vizeOnBasvuruOperationCompleted == null)) {
                this.vizeOnBasvuruOperationCompleted = new System.Threading.SendOrPostCallback(this.OnvizeOnBasvuruOperationCompleted);
            }
            this.InvokeAsync("vizeOnBasvuru", new object[] {
                        wsuser,
                        vizeBasvuruInput}, this.vizeOnBasvuruOperationCompleted, userState);
        }
        
        private void OnvizeOnBasvuruOperationCompleted(object arg) {
            if ((this.vizeOnBasvuruCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vizeOnBasvuruCompleted(this, new vizeOnBasvuruCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaParamYukBirimiSonuc paramYukBirimi([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tasimaTuruKodu) {
            object[] results = this.Invoke("paramYukBirimi", new object[] {
                        wsuser,
                        tasimaTuruKodu});
            return ((uetdsEsyaParamYukBirimiSonuc)(results[0]));
        }
        
        public void paramYukBirimiAsync(uetdsYtsUser wsuser, string tasimaTuruKodu) {
            this.paramYukBirimiAsync(wsuser, tasimaTuruKodu, null);
        }
        
        public void paramYukBirimiAsync(uetdsYtsUser wsuser, string tasimaTuruKodu, object userState) {
            if ((this.paramYukBirimiOperationCompleted == null)) {
                this.paramYukBirimiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnparamYukBirimiOperationCompleted);
            }
            this.InvokeAsync("paramYukBirimi", new object[] {
                        wsuser,
                        tasimaTuruKodu}, this.paramYukBirimiOperationCompleted, userState);
        }
        
        private void OnparamYukBirimiOperationCompleted(object arg) {
            if ((this.paramYukBirimiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.paramYukBirimiCompleted(this, new paramYukBirimiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string servisTest([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testMsj) {
            object[] results = this.Invoke("servisTest", new object[] {
                        testMsj});
            return ((string)(results[0]));
        }
        
        public void servisTestAsync(string testMsj) {
            this.servisTestAsync(testMsj, null);
        }
        
        public void servisTestAsync(string testMsj, object userState) {
            if ((this.servisTestOperationCompleted == null)) {
                this.servisTestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnservisTestOperationCompleted);
            }
            this.InvokeAsync("servisTest", new object[] {
                        testMsj}, this.servisTestOperationCompleted, userState);
        }
        
        private void OnservisTestOperationCompleted(object arg) {
            if ((this.servisTestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.servisTestCompleted(this, new servisTestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/seferIptalEtV3", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsGenelIslemSonuc seferIptalEtV3([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long seferId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string seferIptalTurKodu, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string seferIptalAciklama) {
            object[] results = this.Invoke("seferIptalEtV3", new object[] {
                        wsuser,
                        seferId,
                        seferIptalTurKodu,
                        seferIptalAciklama});
            return ((uetdsGenelIslemSonuc)(results[0]));
        }
        
        public void seferIptalEtV3Async(uetdsYtsUser wsuser, long seferId, string seferIptalTurKodu, string seferIptalAciklama) {
            this.seferIptalEtV3Async(wsuser, seferId, seferIptalTurKodu, seferIptalAciklama, null);
        }
        
        public void seferIptalEtV3Async(uetdsYtsUser wsuser, long seferId, string seferIptalTurKodu, string seferIptalAciklama, object userState) {
            if ((this.seferIptalEtV3OperationCompleted == null)) {
                this.seferIptalEtV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnseferIptalEtV3OperationCompleted);
            }
            this.InvokeAsync("seferIptalEtV3", new object[] {
                        wsuser,
                        seferId,
                        seferIptalTurKodu,
                        seferIptalAciklama}, this.seferIptalEtV3OperationCompleted, userState);
        }
        
        private void OnseferIptalEtV3OperationCompleted(object arg) {
            if ((this.seferIptalEtV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.seferIptalEtV3Completed(this, new seferIptalEtV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/seferRaporuV3", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsGenelPdfSonuc seferRaporuV3([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long seferId) {
            object[] results = this.Invoke("seferRaporuV3", new object[] {
                        wsuser,
                        seferId});
            return ((uetdsGenelPdfSonuc)(results[0]));
        }
        
        public void seferRaporuV3Async(uetdsYtsUser wsuser, long seferId) {
            this.seferRaporuV3Async(wsuser, seferId, null);
        }
        
        public void seferRaporuV3Async(uetdsYtsUser wsuser, long seferId, object userState) {
            if ((this.seferRaporuV3OperationCompleted == null)) {
                this.seferRaporuV3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnseferRaporuV3OperationCompleted);
            }
            this.InvokeAsync("seferRaporuV3", new object[] {
                        wsuser,
                        seferId}, this.seferRaporuV3OperationCompleted, userState);
        }
        
        private void OnseferRaporuV3OperationCompleted(object arg) {
            if ((this.seferRaporuV3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.seferRaporuV3Completed(this, new seferRaporuV3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uetds.unetws.udhb.gov.tr/uetdsesya/ipListele", RequestNamespace="http://uetds.unetws.udhb.gov.tr/", ResponseNamespace="http://uetds.unetws.udhb.gov.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uetdsEsyaIPListeleSonuc ipListele([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] uetdsYtsUser wsuser) {
            object[] results = this.Invoke("ipListele", new object[] {
                        wsuser});
            return ((uetdsEsyaIPListeleSonuc)(results[0]));
        }
        
        public void ipListeleAsync(uetdsYtsUser wsuser) {
            this.ipListeleAsync(wsuser, null);
        }
        
        public void ipListeleAsync(uetdsYtsUser wsuser, object userState) {
            if ((this.ipListeleOperationCompleted == null)) {
                this.ipListeleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnipListeleOperationCompleted);
            }
            this.InvokeAsync("ipListele", new object[] {
                        wsuser}, this.ipListeleOperationCompleted, userState);
        }
        
        private void OnipListeleOperationCompleted(object arg) {
            if ((this.ipListeleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ipListeleCompleted(this, new ipListeleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
