using System;
using System.Collections.Generic;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Services.TransportRequests
{
    /// <summary>
    /// Taşıma Talebi Servis Sınıfı Arabirimi
    /// </summary>
    public interface ITransportRequestService
    {
        /// <summary>
        /// TransportRequest ekler
        /// </summary>
        /// <param name="transportRequest">Yeni Taşıma Talebi</param>
        void InsertTransportRequest(TransportRequest transportRequest);

        /// <summary>
        /// Mevcut bir TransportRequest'i günceller
        /// </summary>
        /// <param name="transportRequest">Güncellenecek Taşıma Talebi</param>
        void UpdateTransportRequest(TransportRequest transportRequest);

        /// <summary>
        /// Mevcut bir TransportRequest'i siler
        /// </summary>
        /// <param name="transportRequest">Silinecek TransportRequest</param>
        /// <param name="isHardDelete">Kalıcı silme yapılsın mı?</param>
        void DeleteTransportRequest(TransportRequest transportRequest, bool isHardDelete = false);

        /// <summary>
        /// Bir TransportRequest'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportRequestId">Yüklenecek TransportRequest Id</param>
        /// <returns>TransportRequest</returns>
        TransportRequest GetTransportRequestById(int transportRequestId);

        /// <summary>
        /// Bir TransportRequest'i request numarası göre yükler     
        /// </summary>
        /// <param name="transportRequestNumber">Yüklenecek TransportRequest Numarası</param>
        /// <returns>TransportRequest</returns>
        TransportRequest GetTransportRequestByNumber(string transportRequestNumber);



        /// <summary>
        /// Taşıma Talebi Numarasını Üretir
        /// </summary>        
        /// <returns>Taşıma Talebi Numarası</returns>
        string GetCurrentTransportRequestNumber();

        /// <summary>
        /// Taşıma Taleplerini çağırır
        /// </summary>
        /// <param name=" ownerCompanyId">Kayıt Sahibi Firma Id</param>       
        /// <param name=" userId">Kullanıcı Id</param>          
        /// <param name=" transportRequestType">Taşıma Talebi Tipi</param> 
        /// <param name=" plannedLoadingDateFrom">Planlanan Yükleme Tarihi-Başlangıç</param>   
        /// <param name=" plannedLodingDateTo">Planlanan Yükleme Tarihi-Bitiş</param>   
        /// <param name=" showDeleted">Silinenler Gösterilsin mi?</param>        
        /// <param name=" showTemporary">Geçici Taleplerde Gösterilsin mi?</param>     
        /// <param name=" invitedCompanyId">Davet Edilen Firma Id</param>        
        /// <param name=" totalTransportVolumeFrom">Toplam Hacim-Başlangıç</param>          
        /// <param name=" totalTransportVolumeTo">Toplam Hacim-Bitiş</param>           
        /// <param name=" totalTransportWeightFrom">Toplam Ağırlık-Başlangıç</param>           
        /// <param name=" totalTransportWeightTo">Toplam Ağırlık-Bitiş</param>           
        /// <param name=" invitesSent">Davetler Gönderildi mi?</param>           
        /// <param name=" transportVehicleTypeId">Taşıma Aracı Tipi Id</param>           
        /// <param name=" transportVehicleBoxTypeId">Taşıma Aracı Kasa Tipi Id</param>           
        /// <param name=" description">Açıklama</param>           
        /// <param name=" transportRequestStatusId">Taşıma Talebi Durumu Id</param>           
        /// <param name=" isPublic">Herkese Açık mı?</param>           
        /// <param name=" isBiddable">Teklif Verilir mi?</param>           
        /// <param name=" targetingCategoryId">Hedefleme Kategori Id</param>           
        /// <param name=" transportRequestExpireDateFrom">Taşıma Talebi Son Tarihi-Başlangıç</param>           
        /// <param name=" transportRequestExpireDateTo">Taşıma Talebi Son Tarihi-Bitiş</param>           
        /// <param name=" transportRequestCreatedDateFrom">Taşıma Talebi Kayıt Tarih-Başlangıç</param>           
        /// <param name=" transportRequestCreatedDateTo">Taşıma Talebi Kayıt Tarih-Bitiş</param>           
        /// <param name=" currentUser">Giriş Yapmış Kullanıcı</param>           
        /// <param name=" countryId">Ülke Id</param>           
        /// <param name=" cityId">Şehir Id</param>           
        /// <param name=" townId">İlçe Id</param>           
        /// <param name=" showInvitedRequestsOnly">Davet Edilimiş İstekleri Göster</param>                    
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Talebi Listesi</returns>
        IPagedList<TransportRequest> GetAllTransportRequests(int? ownerCompanyId = null, int? userId = null, TransportRequestType? transportRequestType = null,
                                DateTime? plannedLoadingDateFrom = null, DateTime? plannedLodingDateTo = null, bool showDeleted = false, bool showTemporary = false,
                                int? invitedCompanyId = null, decimal? totalTransportVolumeFrom = null, decimal? totalTransportVolumeTo = null,
                                decimal? totalTransportWeightFrom = null, decimal? totalTransportWeightTo = null, bool? invitesSent = null, int? transportVehicleTypeId = null,
                                int? transportVehicleBoxTypeId = null, string description = null, int? transportRequestStatusId = null, bool? isPublic = null, bool? isBiddable = null, 
                                int? targetingCategoryId = null, DateTime? transportRequestExpireDateFrom = null, DateTime? transportRequestExpireDateTo = null, 
                                DateTime? transportRequestCreatedDateFrom = null, DateTime? transportRequestCreatedDateTo = null, User currentUser = null, int? countryId = null, 
                                int? cityId = null, int? townId = null, bool showInvitedRequestsOnly = false, int pageIndex = 0, int pageSize = int.MaxValue);


        /// <summary>
        /// Returns a plain list rather than a page; both creation date bounds are optional.
        /// </summary>
        IList<TransportRequest> GetTemporaryTransportRequests(DateTime? createdFrom = null, DateTime? createdTo = null);

        /// <summary>
        /// TransportRequestInvitee ekler
        /// </summary>
        /// <param name="transportRequestInvitee">Yeni Taşıma Talebi Davet</param>
        void InsertTransportRequestInvitee(TransportRequestInvitee transportRequestInvitee);

        /// <summary>
        /// Mevcut bir TransportRequestInvitee'i günceller
        /// </summary>
        /// <param name="transportRequestInvitee">Güncellenecek Taşıma Talebi Davet</param>
        void UpdateTransportRequestInvitee(TransportRequestInvitee transportRequestInvitee);

        /// <summary>
        /// Mevcut bir TransportRequestInvitee'i siler
        /// </summary>
        /// <param name="transportRequestInvitee">Silinecek TransportRequestInvitee</param>
        /// <param name="isHardDelete">Kalıcı silme yapılsın mı?</param>
        void DeleteTransportRequestInvitee(TransportRequestInvitee transportRequestInvitee, bool isHardDelete = false);

        /// <summary>
        /// Bir TransportRequestInvitee'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportRequestInviteeId">Yüklenecek TransportRequestInvitee Id</param>
        /// <returns>TransportRequestInvitee</returns>
        TransportRequestInvitee GetTransportRequestInviteeById(int transportRequestInviteeId);

        /// <summary>
        /// Taşıma Talep Davetlerini çağırır
        /// </summary>
        /// <param name=" invitedCompanyId"> Davet Edilen Firma Id</param>        
        /// <param name=" transportRequestId">Taşıma Talebi Id</param>           
        /// <param name=" invitedByUserId">Davet Eden Kullanıcı Id</param>     
        /// <param name=" invitationDateFrom">Davet Gönderilme Tarihinden</param>     
        /// <param name=" invitationDateTo">Davet Gönderilme Tarihine</param>      
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Talebi Davet Listesi</returns>
        IPagedList<TransportRequestInvitee> GetAllTransportRequestInvitees(int? invitedCompanyId = null, int? transportRequestId = null, int? invitedByUserId = null,
                                                                    bool showDeleted = false, DateTime? invitationDateFrom = null, DateTime? invitationDateTo = null,
                                                                    int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// TransportRequestStatus ekler
        /// </summary>
        /// <param name="transportRequestStatus">Yeni Taşıma Talebi Statü</param>
        void InsertTransportRequestStatus(TransportRequestStatus transportRequestStatus);

        /// <summary>
        /// Mevcut bir TransportRequestStatus'u günceller
        /// </summary>
        /// <param name="transportRequestStatus">Güncellenecek Taşıma Talebi Statü</param>
        void UpdateTransportRequestStatus(TransportRequestStatus transportRequestStatus);

        /// <summary>
        /// Mevcut bir TransportRequestStatus'u siler
        /// </summary>
        /// <param name="transportRequestStatus">Silinecek TransportRequestStatus</param>
        void DeleteTransportRequestStatus(TransportRequestStatus transportRequestStatus);

        /// <summary>
        /// Bir TransportRequestStatus'u Id ye göre yükler     
        /// </summary>
        /// <param name="transportRequestStatusId">Yüklenecek TransportRequestStatus Id</param>
        /// <returns>TransportRequestStatus</returns>
        TransportRequestStatus GetTransportRequestStatusById(int transportRequestStatusId);

        /// <summary>
        /// Taşıma Talebi Statülerini çağırır
        /// </summary>
        /// <param name=" statusDescription">Statü Açıklaması</param>   
        /// <param name=" isDefaultStatus">Varsayılan Statü mü?</param>   
        /// <param name=" isPublished">Yayınlandı mı?</param>   
        /// <param name=" isCancelled">İptal edildi mi?</param>   
        /// <param name=" showActive">Aktifler Gösterilsin mi?</param>        
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Talebi Durum Listesi</returns>
        IPagedList<TransportRequestStatus> GetAllTransportRequestStatus(string statusDescription = null, bool? isDefaultStatus = null, bool? isPublished = null,
                                            bool? isCancelled = null, bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// TransportRequestWatchList ekler
        /// </summary>
        /// <param name="transportRequestWatchList">Yeni Taşıma Talebi İzleme Listesi</param>
        void InsertTransportRequestWatchList(TransportRequestWatchList transportRequestWatchList);

        /// <summary>
        /// Mevcut bir TransportRequestWatchList'i günceller
        /// </summary>
        /// <param name="transportRequestWatchList">Güncellenecek Taşıma Talebi İzleme Listesi</param>
        void UpdateTransportRequestWatchList(TransportRequestWatchList transportRequestWatchList);

        /// <summary>
        /// Mevcut bir TransportRequestWatchList'i siler
        /// </summary>
        /// <param name="transportRequestWatchList">Silinecek TransportRequestWatchList</param>
        /// <param name="isHardDelete">Kalıcı silme yapılsın mı?</param>
        void DeleteTransportRequestWatchList(TransportRequestWatchList transportRequestWatchList, bool isHardDelete = false);

        /// <summary>
        /// Bir TransportRequestWatchList'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportRequestWatchListId">Yüklenecek TransportRequestWatchList Id</param>
        /// <returns>TransportRequestWatchList</returns>
        TransportRequestWatchList GetTransportRequestWatchListById(int transportRequestWatchListId);

        /// <summary>
        /// Taşıma Talebi İzleme Listelerini çağırır
        /// </summary>
        /// <param name=" companyId"> Kayıt Sahibi Firma Id</param>     
        /// <param name=" transportRequestOwnerCompanyId"> Taşıma Talebi Sahibi Firma Id</param>              
        /// <param name=" loadingCountryId">Yükleme Ülkesi Id</param>   
        /// <param name=" loadingCityId">Yükleme Şehri Id</param>   
        /// <param name=" loadingTownId">Yükleme İlçesi Id</param>   
        /// <param name=" transportVehicleTypeId">Taşıma Aracı Tip Id</param>   
        /// <param name=" showDeleted">Silinenler Gösterilsin mi?</param>      
        /// <param name=" showActive">Aktifler Gösterilsin mi?</param>        
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Talebi İzleme Liste Listesi</returns>
        IPagedList<TransportRequestWatchList> GetAllTransportRequestWatchLists(int? companyId = null, int? transportRequestOwnerCompanyId = null, int? loadingCountryId = null,
                                        int? loadingCityId = null, int? loadingTownId = null, int? transportVehicleTypeId = null, bool showDeleted = false, bool showActive = true,
                                        int pageIndex = 0, int pageSize = int.MaxValue);
        /// <summary>
        /// Takes the same location and vehicle type filters as GetAllTransportRequestWatchLists but
        /// has no showDeleted or showActive parameter.
        /// </summary>
        IPagedList<TransportRequestWatchList> SearchAllTransportRequestWatchLists(int? companyId = null, int? transportRequestOwnerCompanyId = null, int? loadingCountryId = null,
                                        int? loadingCityId = null, int? loadingTownId = null, int? transportVehicleTypeId = null,
                                        int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// TransportRequestFile ekler
        /// </summary>
        /// <param name="transportRequestFile">Yeni Taşıma Talebi Dosyası</param>
        void InsertTransportRequestFile(TransportRequestFile transportRequestFile);

        /// <summary>
        /// Mevcut bir TransportRequestFile'i günceller
        /// </summary>
        /// <param name="transportRequestFile">Güncellenecek Taşıma Talebi Dosyası</param>
        void UpdateTransportRequestFile(TransportRequestFile transportRequestFile);

        /// <summary>
        /// Mevcut bir TransportRequestFile'i siler
        /// </summary>
        /// <param name="transportRequestFile">Silinecek TransportRequestFile</param>
        /// <param name="isHardDelete">Kalıcı silme yapılsın mı?</param>
        void DeleteTransportRequestFile(TransportRequestFile transportRequestFile, bool isHardDelete = false);

        /// <summary>
        /// Bir TransportRequestFile'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportRequestFileId">Yüklenecek TransportRequestFile Id</param>
        /// <returns>TransportRequestFile</returns>
        TransportRequestFile GetTransportRequestFileById(int transportRequestFileId);

        /// <summary>
        /// Taşıma Talebi Dosyalarını çağırır
        /// </summary>
        /// <param name=" transportRequestId"> Taşıma Talebi Id</param>        
        /// <param name=" transportRequestFileTypeId">Taşıma Talebi Dosya Tipi Id</param>   
        /// <param name=" showDeleted">Silinenler Gösterilsin mi?</param>        
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Talebi Dosya Listesi</returns>
        IPagedList<TransportRequestFile> GetAllTransportRequestFiles(int transportRequestId, bool showDeleted = false, int? transportRequestFileTypeId = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// TransportRequestFaq ekler
        /// </summary>
        /// <param name="transportRequestFaq">Yeni Taşıma Talebi Sorusu</param>
        void InsertTransportRequestFaq(TransportRequestFaq transportRequestFaq);

        /// <summary>
        /// Mevcut bir TransportRequestFaq'u günceller
        /// </summary>
        /// <param name="transportRequestFaq">Güncellenecek Taşıma Talebi Sorusu</param>
        void UpdateTransportRequestFaq(TransportRequestFaq transportRequestFaq);

        /// <summary>
        /// Mevcut bir TransportRequestFaq'u siler
        /// </summary>
        /// <param name="transportRequestFaq">Silinecek TransportRequestFaq</param>
        /// <param name="isHardDelete">Kalıcı silme yapılsın mı?</param>
        void DeleteTransportRequestFaq(TransportRequestFaq transportRequestFaq, bool isHardDelete = false);

        /// <summary>
        /// Bir TransportRequestFaq'u Id ye göre yükler     
        /// </summary>
        /// <param name="transportRequestFaqId">Yüklenecek TransportRequestFaq Id</param>
        /// <returns>TransportRequestFaq</returns>
        TransportRequestFaq GetTransportRequestFaqById(int transportRequestFaqId);

        /// <summary>
        /// Taşıma Talebi Sorularını çağırır
        /// </summary>
        /// <param name=" transportRequestId"> Taşıma Talebi Id</param>        
        /// <param name=" currentUserId">Giriş Yapmış Kullanıcı Id</param>
        /// <param name=" showDeleted">Silinenler Gösterilsin mi?</param>           
        /// <param name=" showUnanswered">Cevaplanmamışlar Gösterilsin mi?</param>   
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Talebi Soru Listesi</returns>
        IPagedList<TransportRequestFaq> GetAllTransportRequestFaqs(int transportRequestId, int currentUserId, bool showDeleted = false, bool? showUnanswered = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// TransportRequestFileType ekler
        /// </summary>
        /// <param name="transportRequestFileType">Yeni Taşıma Talebi Dosya Tipi</param>
        void InsertTransportRequestFileType(TransportRequestFileType transportRequestFileType);

        /// <summary>
        /// Mevcut bir TransportRequestFileType'i günceller
        /// </summary>
        /// <param name="transportRequestFileType">Güncellenecek Taşıma Talebi Dosya Tipi</param>
        void UpdateTransportRequestFileType(TransportRequestFileType transportRequestFileType);

        /// <summary>
        /// Mevcut bir TransportRequestFileType'i siler
        /// </summary>
        /// <param name="transportRequestFileType">Silinecek TransportRequestFileType</param>
        void DeleteTransportRequestFileType(TransportRequestFileType transportRequestFileType);

        /// <summary>
        /// Bir TransportRequestFileType'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportRequestFileTypeId">Yüklenecek TransportRequestFileType Id</param>
        /// <returns>TransportRequestFileType</returns>
        TransportRequestFileType GetTransportRequestFileTypeById(int transportRequestFileTypeId);

        /// <summary>
        /// Taşıma Talebi Dosya Tiplerini çağırır
        /// </summary>
        /// <param name=" fileTypeDescription">Dosya Tip Açıklaması</param>   
        /// <param name=" showActive">Aktifler Gösterilsin mi?</param>     
        /// <param name=" isOfferTemplate">Teklif Şablonu mu?</param>     
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Talebi Dosya Tipi Listesi</returns>
        IPagedList<TransportRequestFileType> GetAllTransportRequestFileTypes(string fileTypeDescription = null, bool showActive = true, bool? isOfferTemplate = null,
                                                                             int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
