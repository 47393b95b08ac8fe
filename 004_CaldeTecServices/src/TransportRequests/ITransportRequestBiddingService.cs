using System;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportRequests;

namespace CaldeTec.Services.TransportRequests
{
    /// <summary>
    /// Taşıma Talebi Teklif Servis Sınıfı Arabirimi
    /// </summary>
    public interface ITransportRequestBiddingService
    {
        /// <summary>
        /// TransportRequestBidding ekler
        /// </summary>
        /// <param name="transportRequestBidding">Yeni Taşıma Talebi Teklif</param>
        void InsertTransportRequestBidding(TransportRequestBidding transportRequestBidding);

        /// <summary>
        /// Mevcut bir TransportRequestBidding'i günceller
        /// </summary>
        /// <param name="transportRequestBidding">Güncellenecek Taşıma Talebi Teklif</param>
        void UpdateTransportRequestBidding(TransportRequestBidding transportRequestBidding);

        /// <summary>
        /// Mevcut bir TransportRequestBidding'i siler
        /// </summary>
        /// <param name="transportRequestBidding">Silinecek TransportRequestBidding</param>
        void DeleteTransportRequestBidding(TransportRequestBidding transportRequestBidding);

        /// <summary>
        /// Bir TransportRequestBidding'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportRequestBiddingId">Yüklenecek TransportRequestBidding Id</param>
        /// <returns>TransportRequestBidding</returns>
        TransportRequestBidding GetTransportRequestBiddingById(int transportRequestBiddingId);

        /// <summary>
        /// Taşıma Talep Tekliflerini statülerine göre çağırır
        /// </summary>
        /// <param name=" transportRequestId"> Taşıma Talebi Id</param>        
        /// <param name=" biddingCompanyId">Teklif Eden Firma Id</param>           
        /// <param name=" isDefaultStatus">Varsayılan statü mü?</param>   
        /// <param name=" isBiddingClosed">Teklif kapatıldı mı?</param>   
        /// <param name=" isBiddingAccepted">Teklif Kabul edildi mi?</param>   
        /// <param name=" isBiddingDenied">Teklif Red edildi mi?</param>   
        /// <param name=" isBiddingRevised">Teklif Düzeltildi mi?</param>   
        /// <param name=" isBiddingCancelled">Teklif iptal edildi mi?</param>   
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Teklifi Listesi</returns>
        IPagedList<TransportRequestBidding> GetTransportRequestBiddingsByStatus(int transportRequestId, int? biddingCompanyId = null, bool? isDefaultStatus = null, 
                                    bool? isBiddingClosed = null, bool? isBiddingAccepted = null, bool? isBiddingDenied = null, bool? isBiddingRevised = null, 
                                    bool? isBiddingCancelled = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Taşıma Talep Tekliflerini çağırır
        /// </summary>
        /// <param name=" transportRequestId"> Taşıma Talebi Id</param>        
        /// <param name=" biddingCompanyId">Teklif Eden Firma Id</param>           
        /// <param name=" biddingUserId">Teklif Eden Kullanıcı Id</param>   
        /// <param name=" biddingDateFrom">Teklif Tarihinden</param>   
        /// <param name=" biddingDateTo">Teklif Tarihine</param>   
        /// <param name=" biddingNote">Teklif Notu</param>   
        /// <param name=" transportRequestBiddingTypeId">Taşıma Teklif Tipi Id</param>   
        /// <param name=" hasStopoverCost">Bekleme Maliyeti Var mı?</param>   
        /// <param name=" hasFinancialLiabilityInsurance">Finansal Yükümlülük Sigortası Var mı?</param>   
        /// <param name=" hasAccommodationCost">Konaklama Maliyeti Var mı?</param>   
        /// <param name=" hasGuaranteeRequest">Garanti Talebi Var mı?</param>   
        /// <param name=" transportRequestBiddingStatusId">Taşıma Teklif Statüsü</param>         
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Teklifi Listesi</returns>
        IPagedList<TransportRequestBidding> GetAllTransportRequestBiddings(int? transportRequestId = null, int? biddingCompanyId = null, int? biddingUserId = null,
                                        DateTime? biddingDateFrom = null, DateTime? biddingDateTo = null, string biddingNote = null, int? transportRequestBiddingTypeId = null,
                                        bool? hasStopoverCost = null, bool? hasFinancialLiabilityInsurance = null, bool? hasAccommodationCost = null, 
                                        bool? hasGuaranteeRequest = null, int? transportRequestBiddingStatusId = null, bool? hasRevised = null,
                                        int pageIndex = 0, int pageSize = int.MaxValue, int? contractorCompanyId = null);
        /// <summary>
        /// Takes only the id of the bidding to accept.
        /// </summary>
        void AcceptTransportRequestBidding(int acceptedBiddingId);

        /// <summary>
        /// TransportRequestBiddingStatus ekler
        /// </summary>
        /// <param name="transportRequestBiddingStatus">Yeni Taşıma Talebi Teklifi Statü</param>
        void InsertTransportRequestBiddingStatus(TransportRequestBiddingStatus transportRequestBiddingStatus);

        /// <summary>
        /// Mevcut bir TransportRequestBiddingStatus'u günceller
        /// </summary>
        /// <param name="transportRequestBiddingStatus">Güncellenecek Taşıma Talebi Teklifi Statü</param>
        void UpdateTransportRequestBiddingStatus(TransportRequestBiddingStatus transportRequestBiddingStatus);

        /// <summary>
        /// Mevcut bir TransportRequestBiddingStatus'u siler
        /// </summary>
        /// <param name="transportRequestBiddingStatus">Silinecek TransportRequestBiddingStatus</param>
        void DeleteTransportRequestBiddingStatus(TransportRequestBiddingStatus transportRequestBiddingStatus);

        /// <summary>
        /// Bir TransportRequestBiddingStatus'u Id ye göre yükler     
        /// </summary>
        /// <param name="transportRequestBiddingStatusId">Yüklenecek TransportRequestBiddingStatus Id</param>
        /// <returns>TransportRequestBiddingStatus</returns>
        TransportRequestBiddingStatus GetTransportRequestBiddingStatusById(int transportRequestBiddingStatusId);

        /// <summary>
        /// Taşıma Talebi Teklif Statülerini çağırır
        /// </summary>
        /// <param name=" biddingStatusDescription">Taşıma Talebi Teklif Açıklaması</param>   
        /// <param name=" isDefaultStatus">Varsayılan statü mü?</param>   
        /// <param name=" isBiddingClosed">Teklif kapatıldı mı?</param>   
        /// <param name=" isBiddingAccepted">Teklif Kabul edildi mi?</param>   
        /// <param name=" isBiddingDenied">Teklif Red edildi mi?</param>   
        /// <param name=" isBiddingRevised">Teklif Düzeltildi mi?</param>   
        /// <param name=" isBiddingCancelled">Teklif iptal edildi mi?</param>                
        /// <param name=" showActive">Aktifler Gösterilsin mi?</param>        
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Talebi Teklif Durum Listesi</returns>
        IPagedList<TransportRequestBiddingStatus> GetAllTransportRequestBiddingStatus(string biddingStatusDescription = null, bool? isDefaultStatus = null, 
                                        bool? isBiddingClosed = null, bool? isBiddingAccepted = null, bool? isBiddingDenied = null, bool? isBiddingRevised = null, 
                                        bool? isBiddingCancelled = null, bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
