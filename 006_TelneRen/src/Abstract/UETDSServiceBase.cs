using TelneRen.Concrete;
using TelneRen.Concrete.Extensions;
using Live = TelneRen.UETDSLiveReference;
using Test = TelneRen.UETDSTestReference;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace TelneRen.Abstract
{
    /// <summary>
    /// UETDS uygulama katmanının iskeleti görevini üstlenen soyut bir taban sınıfıdır.
    /// Tüm somut UETDS implementasyonları, bu soyut sınıfın sağladığı genel yapı
    /// üzerinden geliştirilir; böylece entegrasyon, doğrulama, istemci oluşturma ve
    /// kaynak yönetimi gibi UETDS’e özgü ortak davranışlar tek yerde toplanmış olur.
    ///
    /// Bu sınıfın amacı doğrudan UETDS çağrıları yapmak değil, UETDS entegrasyon
    /// mimarisine tutarlı ve güvenli bir temel sağlamaktır. Böylece tüm alt sınıflar
    /// aynı servis yaklaşımını uygular; değişiklikler gerektiğinde bu taban sınıf
    /// üzerinden merkezi olarak güncellenebilir.
    ///
    /// UETDS servislerine doğrudan erişim sağlanmaz.
    /// Bunun yerine her çağrı için uygun client üretiliyor.
    /// </summary>
    public abstract class UETDSServiceBase : IDisposable
    {
        /// <summary>
        /// Only Dispose(bool) reads this flag. The service methods do not check it, so they keep
        /// working after Dispose.
        /// </summary>
        private bool isDisposed;

        #region UETDS API Calls
        #region Sefer Calls
        /// <summary>
        /// Yeni bir UETDS seferi oluşturur.
        ///
        /// Bu metot, üçüncü parti sistemden gönderilen sefer bilgilerini
        /// ilgili ortam üzerinden UETDS'e iletir ve oluşturulan sefere ait
        /// sistem bilgilerini geri döner.
        /// </summary>
        /// <param name="credentials">UETDS kullanıcı bilgileri</param>
        /// <param name="newExpedition">Oluşturulacak UETDS seferi</param>
        /// <param name="forLive">
        /// true ise canlı ortam,
        /// false ise test ortamı kullanılır.
        /// </param>
        protected AddNewExpeditionResult AddNewExpedition(UETDSCredentials credentials, UETDSExpedition newExpedition, bool forLive = false)
        {
            // Servis ile UETDS sefer ekleme işlemi gerçekleştiriliyor.
            if (!forLive)
            {
                // forLive defaults to false, so a caller that omits it always reaches the test
                // environment.
                Test.uetdsEsyaSeferEkleSonucV3 addExpeditionResult = GetTestClient(credentials).yeniSeferEkleV3(CreateUETDSTestCredentialsV3(credentials),
                                                                                                           CreateExpeditionInputForTestV3(newExpedition));
                // A null response is passed on as null and not turned into an error, so callers
                // must check for null before reading ResultCode.
                if (addExpeditionResult == null)
                    return null;

                return new AddNewExpeditionResult()
                {
                    ResultCode = addExpeditionResult.sonucKodu,
                    ResultMessage = addExpeditionResult.sonucMesaji,
                    ExpeditionId = addExpeditionResult.seferId,
                    FirmExpeditionNumber = addExpeditionResult.firmaSeferNo
                };
            }
            else
            {
                // Same mapping as the test branch, but against Live.* types. Change both branches
                // together.
                Live.uetdsEsyaSeferEkleSonucV3 addExpeditionResult = GetLiveClient(credentials).yeniSeferEkleV3(CreateUETDSLiveCredentialsV3(credentials),
                                                                                                           CreateExpeditionInputForLiveV3(newExpedition));
                if (addExpeditionResult == null)
                    return null;

                return new AddNewExpeditionResult()
                {
                    ResultCode = addExpeditionResult.sonucKodu,
                    ResultMessage = addExpeditionResult.sonucMesaji,
                    ExpeditionId = addExpeditionResult.seferId,
                    FirmExpeditionNumber = addExpeditionResult.firmaSeferNo
                };
            }
        }

        /// <summary>
        /// Oluşturulmuş bir UETDS seferine yeni bir yük ekleme işlemini gerçekleştirir.
        ///
        /// Bu metot, üçüncü parti sistemden gönderilen yük bilgilerini ilgili ortam
        /// üzerinden UETDS'e iletir. UETDS'e gönderilen nesnelerin tiplerinin uyuşmaması,
        /// karmaşıklık, tekrarlı kod ve tip güvenliği eksikliklerini gidermek için
        /// UETDS’e özel tüm teknik detaylar yalnızca UETDSServices katmanında yönetilir.
        /// </summary>
        /// <param name="credentials">UETDS kullanıcı bilgileri</param>    
        /// <param name="expeditionId">Yük eklenecek UETDS seferinin sistem numarası</param>
        /// <param name="newExpeditionFreights">Sefere eklenecek yükler</param>
        /// <param name="forLive">
        /// true ise canlı ortam,
        /// false ise test ortamı kullanılır.
        /// </param>
        protected AddNewExpeditionFreightResult AddNewExpeditionFreight(UETDSCredentials credentials, long expeditionId, IList<UETDSFreight> newExpeditionFreights, bool forLive = false)
        {
            // Servis ile UETDS sefere yük ekleme işlemi gerçekleştiriliyor.
            if (!forLive)
            {
                // The freight list is converted to an array because the generated proxy method
                // takes an array, not an IList.
                Test.uetdsEsyaYeniYukEkleSonucV3 addExpeditionFreightResult = GetTestClient(credentials).sefereYukEkleV3(CreateUETDSTestCredentialsV3(credentials),
                                                                                                           expeditionId,
                                                                                                           CreateExpeditionFreightInputListForTestV3(newExpeditionFreights).ToArray());
                // As in AddNewExpedition, a null response is returned as null, not as a failed
                // result.
                if (addExpeditionFreightResult == null)
                    return null;

                // If uetdsEsyaSonuc is null, UETDSFreightResults is left null and the result code
                // and message are still returned. The per-freight results keep the order the
                // service returned them in.
                return new AddNewExpeditionFreightResult()
                {
                    ResultCode = addExpeditionFreightResult.sonucKodu,
                    ResultMessage = addExpeditionFreightResult.sonucMesaji,
                    UETDSFreightResults = addExpeditionFreightResult.uetdsEsyaSonuc?.Select(x =>
                    {
                        return new UETDSFreightResult()
                        {
                            OrderNumber = x.sira,
                            ResultCode = x.sonucKodu,
                            ResultMessage = x.sonucMesaji,
                            FreightId = x.yukId                            
                        };
                    }).ToList()
                };
            }
            else
            {
                Live.uetdsEsyaYeniYukEkleSonucV3 addExpeditionFreightResult = GetLiveClient(credentials).sefereYukEkleV3(CreateUETDSLiveCredentialsV3(credentials),
                                                                                                           expeditionId,
                                                                                                           CreateExpeditionFreightInputListForLiveV3(newExpeditionFreights).ToArray());
                if (addExpeditionFreightResult == null)
                    return null;

                return new AddNewExpeditionFreightResult()
                {
                    ResultCode = addExpeditionFreightResult.sonucKodu,
                    ResultMessage = addExpeditionFreightResult.sonucMesaji,
                    UETDSFreightResults = addExpeditionFreightResult.uetdsEsyaSonuc?.Select(x =>
                    {
                        return new UETDSFreightResult()
                        {
                            OrderNumber = x.sira,
                            ResultCode = x.sonucKodu,
                            ResultMessage = x.sonucMesaji,
                            FreightId = x.yukId
                        };
                    }).ToList()
                };
            }
        }

        /// <summary>
        /// Oluşturulmuş bir UETDS seferini iptal etme işlemini gerçekleştirir.
        ///
        /// Bu metot, üçüncü parti sistemden gönderilen iptal isteğini ilgili ortam
        /// üzerinden UETDS'e iletir. tipler arası dönüşüm,
        /// tip güvenliği ve kod tekrarını önlemek için UETDS’e özel tüm teknik
        /// işlemler yalnızca UETDSServices katmanında yönetilir.
        /// </summary>
        /// <param name="credentials">UETDS kullanıcı bilgileri</param>
        /// <param name="systemExpeditionId">İptal edilecek UETDS seferinin sistem numarası</param>
        /// <param name="reasonTypeId">
        /// İptal nedeni.
        /// 2008/18307 Karar sayılı Ulaştırma Bakanlığı Kararıyla Yürürlüğe konulan Esnek Yolcu Taşımacılığı Yönetmeliği Uygulanması İçin UETDS’de Yapılması Gereken Usul ve Esaslar Hakkında Tebliğ (2011/1) Ek-4 deki Sefer İptal Nedenleri kodları
        /// </param>
        /// <param name="forLive">
        /// true ise canlı ortam,
        /// false ise test ortamı kullanılır.
        /// </param>
        protected RejectExpeditionResult RejectUETDSExpedition(UETDSCredentials credentials, long systemExpeditionId, string reasonTypeId, bool forLive = false)
        {
            // Only ResultCode and ResultMessage are carried back, and no expedition data is
            // returned on cancel.
            if (!forLive)
            {
                // reasonTypeId is forwarded unchanged and is not checked here. The fourth argument
                // is always null in both branches.
                Test.uetdsGenelIslemSonuc rejectExpeditionResult = GetTestClient(credentials).seferIptalEtV3(CreateUETDSTestCredentialsV3(credentials), systemExpeditionId, reasonTypeId, null);
                if (rejectExpeditionResult == null)
                    return null;

                return new RejectExpeditionResult()
                {
                    ResultCode = rejectExpeditionResult.sonucKodu,
                    ResultMessage = rejectExpeditionResult.sonucMesaji               
                };
            }
            else
            {
                Live.uetdsGenelIslemSonuc rejectExpeditionResult = GetLiveClient(credentials).seferIptalEtV3(CreateUETDSLiveCredentialsV3(credentials), systemExpeditionId, reasonTypeId, null);
                if (rejectExpeditionResult == null)
                    return null;

                return new RejectExpeditionResult()
                {
                    ResultCode = rejectExpeditionResult.sonucKodu,
                    ResultMessage = rejectExpeditionResult.sonucMesaji
                };
            }
        }
        #endregion

        /// <summary>
        /// Uzak servisin sağlıklı bir şekilde çalışıp çalışmadığını denetlemek için test amaçlı bir metodu çağırır.
        /// 3. Parti yazılımlar bu metodu heartbeat amacıyla da kullanabilirler.
        ///
        /// Bu metot, test mesajını ilgili ortam
        /// üzerinden UETDS'e iletir ve geri dönen yanıtı caller'a sunar.
        /// </summary>
        /// <param name="credentials">UETDS kullanıcı bilgileri</param>
        /// <param name="forLive">
        /// true ise canlı ortam,
        /// false ise test ortamı kullanılır.
        /// </param>

        protected string ServisTestiResult(UETDSCredentials credentials, bool forLive = false)
        {
            if (!forLive)
            {
                // The message text is fixed. The response string is returned as received, and null
                // is not handled. Unlike the other calls, no uetdsYtsUser is sent, so only the
                // HTTP credentials set in GetTestClient apply.
                string serviceTestResult = GetTestClient(credentials).servisTest("Test mesajı");
                return serviceTestResult;
            }
            else
            {
                string serviceTestResult = GetLiveClient(credentials).servisTest("Test mesajı");
                return serviceTestResult;
            }            
        }
        #endregion

        #region Client Getter Methods
        /// <summary>
        /// Builds the test-environment client. The live client in GetLiveClient is a separate
        /// generated type, so the two getters cannot be merged.
        /// </summary>
        private Test.UdhbUetdsEsyaWsService GetTestClient(UETDSCredentials credentials)
        {
            // A new instance is created per call, so concurrent calls do not share credentials.
            // The Dispose methods below never dispose it.
            Test.UdhbUetdsEsyaWsService client = new Test.UdhbUetdsEsyaWsService();
            // Credentials are reassigned on every call, not kept from an earlier one, so each
            // request carries the HTTP login of the credentials passed in. The same username and
            // password also go in the message body through CreateUETDSTestCredentialsV3.
            client.Credentials = new NetworkCredential()
            {
                UserName = credentials.Username,
                Password = credentials.Password
            };
            return client;
        }

        private Live.UdhbUetdsEsyaWsService GetLiveClient(UETDSCredentials credentials)
        {
            Live.UdhbUetdsEsyaWsService client = new Live.UdhbUetdsEsyaWsService();
            client.Credentials = new NetworkCredential()
            {
                UserName = credentials.Username,
                Password = credentials.Password
            };
            return client;
        }
        #endregion

        #region Input Creator Methods Test
        /// <summary>
        /// Builds the body-level login that every V3 call takes as its first argument, in addition
        /// to the HTTP credentials on the client.
        /// </summary>
        private Test.uetdsYtsUser CreateUETDSTestCredentialsV3(UETDSCredentials credentials)
        {
            Test.uetdsYtsUser uetdsCreds = new Test.uetdsYtsUser()
            {
                kullaniciAdi = credentials.Username,
                sifre = credentials.Password
            };

            return uetdsCreds;
        }

        /// <summary>
        /// Dates and times are copied as they are, with no formatting or range checks here. Any
        /// validation must happen before this point.
        /// </summary>
        private Test.uetdsEsyaSeferBilgileriInputV3 CreateExpeditionInputForTestV3(UETDSExpedition expedition)
        {
            Test.uetdsEsyaSeferBilgileriInputV3 uetdsExpedition = new Test.uetdsEsyaSeferBilgileriInputV3()
            {
                plaka1 = expedition.Plate1,
                plaka2 = expedition.Plate2,
                sofor1TCNo = expedition.Driver1IdentityNumber,
                sofor2TCNo = expedition.Driver2IdentityNumber,
                baslangicTarihi = expedition.StartedDate,
                baslangicSaati = expedition.StartedTime,
                bitisTarihi = expedition.FinishedDate,
                bitisSaati = expedition.FinishedTime,
                firmaSeferNo = expedition.FirmExpeditionNumber
            };

            return uetdsExpedition;
        }

        /// <summary>
        /// The output keeps the input order, one entry per freight, with no filtering or
        /// de-duplication.
        /// </summary>
        private IList<Test.uetdsEsyaYukBilgileriInputV3> CreateExpeditionFreightInputListForTestV3(IList<UETDSFreight> freightList)
        {
            IList<Test.uetdsEsyaYukBilgileriInputV3> uetdsFreightList = new List<Test.uetdsEsyaYukBilgileriInputV3>();
            // A null freightList throws NullReferenceException here. An empty list produces an
            // empty array, which is still sent to the service.
            foreach (UETDSFreight freight in freightList)
            {
                // Keep this mapping identical to CreateExpeditionFreightInputListForLiveV3. Test.*
                // and Live.* are distinct types with matching member names, so a field added or
                // changed in one must be repeated in the other.
                uetdsFreightList.Add(new Test.uetdsEsyaYukBilgileriInputV3()
                {
                    tasimaTuruKodu = Convert.ToInt32(freight.TransportationTypeCode).ToString(),
                    gonderenVergiNo = freight.SenderTaxNumber,
                    gonderenUnvan = freight.SenderName,
                    aliciVergiNo = freight.ReceiverTaxNumber,
                    aliciUnvan = freight.ReceiverName,
                    yuklemeUlkeKodu = freight.LoadingCountryCode,
                    yuklemeIlMernisKodu = freight.LoadingCityCode.ToString(),
                    yuklemeIlceMernisKodu = freight.LoadingDistrictCode.ToString(),
                    bosaltmaUlkeKodu = freight.UnloadingCountryCode,
                    bosaltmaIlMernisKodu = freight.UnloadingCityCode.ToString(),
                    bosaltmaIlceMernisKodu = freight.UnloadingDistrictCode.ToString(),
                    yuklemeTarihi = freight.LoadingDate,
                    yuklemeSaati = freight.LoadingTime,
                    bosaltmaTarihi = freight.UnloadingDate,
                    bosaltmaSaati = freight.UnloadingTime,
                    yukCinsId = Convert.ToInt32(freight.FreightType).ToString(),
                    yukCinsDigerAciklama = freight.FreightTypeOtherDescription,
                    yukMiktariBirimi = freight.FreightQuantityUnit.GetFriendlyName(),
                    yukMiktari = freight.FreightQuantity,
                    unId = freight.UNId,
                    tehlikeliMaddeTasimaSekli = freight.DangerousMaterialTransportationType,
                    firmaYukNo = freight.FirmFreightNumber,
                    muafiyetTuru = freight.ExamptionType
                });
            }

            return uetdsFreightList;
        }
        #endregion
        #region Input Creator Methods Live
        /// <summary>
        /// Live counterpart of CreateUETDSTestCredentialsV3.
        /// </summary>
        private Live.uetdsYtsUser CreateUETDSLiveCredentialsV3(UETDSCredentials credentials)
        {
            Live.uetdsYtsUser uetdsCreds = new Live.uetdsYtsUser()
            {
                kullaniciAdi = credentials.Username,
                sifre = credentials.Password
            };

            return uetdsCreds;
        }

        /// <summary>
        /// Must stay field-for-field equal to CreateExpeditionInputForTestV3.
        /// </summary>
        private Live.uetdsEsyaSeferBilgileriInputV3 CreateExpeditionInputForLiveV3(UETDSExpedition expedition)
        {
            Live.uetdsEsyaSeferBilgileriInputV3 uetdsExpedition = new Live.uetdsEsyaSeferBilgileriInputV3()
            {
                plaka1 = expedition.Plate1,
                plaka2 = expedition.Plate2,
                sofor1TCNo = expedition.Driver1IdentityNumber,
                sofor2TCNo = expedition.Driver2IdentityNumber,
                baslangicTarihi = expedition.StartedDate,
                baslangicSaati = expedition.StartedTime,
                bitisTarihi = expedition.FinishedDate,
                bitisSaati = expedition.FinishedTime,
                firmaSeferNo = expedition.FirmExpeditionNumber
            };

            return uetdsExpedition;
        }

        /// <summary>
        /// Same contract as the test version: null input throws, empty input yields an empty list,
        /// and order is preserved.
        /// </summary>
        private IList<Live.uetdsEsyaYukBilgileriInputV3> CreateExpeditionFreightInputListForLiveV3(IList<UETDSFreight> freightList)
        {
            IList<Live.uetdsEsyaYukBilgileriInputV3> uetdsFreightList = new List<Live.uetdsEsyaYukBilgileriInputV3>();
            foreach (UETDSFreight freight in freightList)
            {
                // Mirrors the test mapping field for field. TransportationTypeCode and FreightType
                // are passed through Convert.ToInt32 and back to text, so the service receives the
                // plain number (a value of 3 is sent as "3"). The quantity unit is sent as the
                // text from GetFriendlyName instead.
                uetdsFreightList.Add(new Live.uetdsEsyaYukBilgileriInputV3()
                {
                    tasimaTuruKodu = Convert.ToInt32(freight.TransportationTypeCode).ToString(),
                    gonderenVergiNo = freight.SenderTaxNumber,
                    gonderenUnvan = freight.SenderName,
                    aliciVergiNo = freight.ReceiverTaxNumber,
                    aliciUnvan = freight.ReceiverName,
                    yuklemeUlkeKodu = freight.LoadingCountryCode,
                    yuklemeIlMernisKodu = freight.LoadingCityCode.ToString(),
                    yuklemeIlceMernisKodu = freight.LoadingDistrictCode.ToString(),
                    bosaltmaUlkeKodu = freight.UnloadingCountryCode,
                    bosaltmaIlMernisKodu = freight.UnloadingCityCode.ToString(),
                    bosaltmaIlceMernisKodu = freight.UnloadingDistrictCode.ToString(),
                    yuklemeTarihi = freight.LoadingDate,
                    yuklemeSaati = freight.LoadingTime,
                    bosaltmaTarihi = freight.UnloadingDate,
                    bosaltmaSaati = freight.UnloadingTime,
                    yukCinsId = Convert.ToInt32(freight.FreightType).ToString(),
                    yukCinsDigerAciklama = freight.FreightTypeOtherDescription,
                    yukMiktariBirimi = freight.FreightQuantityUnit.GetFriendlyName(),
                    yukMiktari = freight.FreightQuantity,
                    unId = freight.UNId,
                    tehlikeliMaddeTasimaSekli = freight.DangerousMaterialTransportationType,
                    firmaYukNo = freight.FirmFreightNumber,
                    muafiyetTuru = freight.ExamptionType
                });
            }

            return uetdsFreightList;
        }
        #endregion

        #region IDispose Implementation
        /// <summary>
        /// Safe to call more than once; later calls return at the isDisposed check.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases nothing; it only marks the object as disposed. The flag makes repeated calls,
        /// including a later finalizer run, return immediately.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (isDisposed)
                return;

            // SuppressFinalize runs only on the explicit Dispose path, so a disposed object skips
            // the finalizer. It is skipped when called from the finalizer itself.
            if (disposing)
                GC.SuppressFinalize(this);

            isDisposed = true;
        }

        /// <summary>
        /// Runs only if Dispose was never called, and then just sets the flag.
        /// </summary>
        ~UETDSServiceBase()
        {
            Dispose(false);
        }
        #endregion
    }
}
