using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Services.TransportRequests
{
    /// <summary>
    /// Taşıma Talep Varış Noktası Servis Sınıfı Arabirimi
    /// </summary>
    public interface ITransportRequestDestinationService
    {
        /// <summary>
        /// TransportRequestDestination ekler
        /// </summary>
        /// <param name="transportRequestDestination">Yeni Taşıma Talep Varış Noktası</param>
        void InsertTransportRequestDestination(TransportRequestDestination transportRequestDestination);

        /// <summary>
        /// Mevcut bir TransportRequestDestination'i günceller
        /// </summary>
        /// <param name="transportRequestDestination">Güncellenecek Taşıma Talep Varış Noktası</param>
        void UpdateTransportRequestDestination(TransportRequestDestination transportRequestDestination);

        /// <summary>
        /// Mevcut bir TransportRequestDestination'i siler
        /// </summary>
        /// <param name="transportRequestDestination">Silinecek TransportRequestDestination</param>
        /// <param name="isHardDelete">Kalıcı silme yapılsın mı?</param>
        void DeleteTransportRequestDestination(TransportRequestDestination transportRequestDestination, bool isHardDelete = false);

        /// <summary>
        /// Bir TransportRequestDestination'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportRequestDestinationId">Yüklenecek TransportRequestDestination Id</param>
        /// <returns>TransportRequestDestination</returns>
        TransportRequestDestination GetTransportRequestDestinationById(int transportRequestDestinationId);

        /// <summary>
        /// Taşıma Talebi Varış Noktalarını çağırır
        /// </summary>
        /// <param name=" transportRequestId"> Taşıma Talebi Id</param>      
        /// <param name=" transportDestinationId"> Taşıma Noktası Id</param>          
        /// <param name=" transportRequestDestinationTypeId">Taşıma Talep Varış Noktası Tipi Id</param>   
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Talep Varış Noktaı Listesi</returns>
        IPagedList<TransportRequestDestination> GetAllTransportRequestDestinations(int transportRequestId, int? transportDestinationId = null, int? transportRequestDestinationTypeId = null, bool showDeleted = false, int? IntegrationId = null, int pageIndex = 0, int pageSize = int.MaxValue);


        /// <summary>
        /// TransportRequestDestinationType ekler
        /// </summary>
        /// <param name="transportRequestDestinationType">Yeni Taşıma Talep Varış Noktası Tipi</param>
        void InsertTransportRequestDestinationType(TransportRequestDestinationType transportRequestDestinationType);

        /// <summary>
        /// Mevcut bir TransportRequestDestinationType'i günceller
        /// </summary>
        /// <param name="transportRequestDestinationType">Güncellenecek Taşıma Talep Varış Noktası Tipi</param>
        void UpdateTransportRequestDestinationType(TransportRequestDestinationType transportRequestDestinationType);

        /// <summary>
        /// Mevcut bir TransportRequestDestinationType'i siler
        /// </summary>
        /// <param name="transportRequestDestinationType">Silinecek TransportRequestDestinationType</param>
        void DeleteTransportRequestDestinationType(TransportRequestDestinationType transportRequestDestinationType);

        /// <summary>
        /// Bir TransportRequestDestinationType'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportRequestDestinationTypeId">Yüklenecek TransportRequestDestinationType Id</param>
        /// <returns>TransportRequestDestinationType</returns>
        TransportRequestDestinationType GetTransportRequestDestinationTypeById(int transportRequestDestinationTypeId);

        /// <summary>
        /// Taşıma Talebi Varış Noktası Tiplerini çağırır
        /// </summary>
        /// <param name=" destinationType">Varış Noktası Tipi</param>   
        /// <param name=" isLoadingDestination">Yükleme Noktası mı?</param>   
        /// <param name=" isUnloadingDestination">İndirme Noktası mı?</param>   
        /// <param name=" showActive">Aktifler Gösterilsin mi?</param>        
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Talebi Varış Noktası Tip Listesi</returns>
        IPagedList<TransportRequestDestinationType> GetAllTransportRequestDestinationTypes(string destinationType = null, bool? isLoadingDestination = null, bool? isUnloadingDestination = null,
                                        bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// TransportRequestDestinationMaterial ekler
        /// </summary>
        /// <param name="transportRequestDestinationMaterial">Yeni Taşıma Talebi Varış Noktası Malzeme</param>
        void InsertTransportRequestDestinationMaterial(TransportRequestDestinationMaterial transportRequestDestinationMaterial);

        /// <summary>
        /// Mevcut bir TransportRequestDestinationMaterial'i günceller
        /// </summary>
        /// <param name="transportRequestDestinationMaterial">Güncellenecek Taşıma Talebi Varış Noktası Malzeme</param>
        void UpdateTransportRequestDestinationMaterial(TransportRequestDestinationMaterial transportRequestDestinationMaterial);

        /// <summary>
        /// Mevcut bir TransportRequestDestinationMaterial'i siler
        /// </summary>
        /// <param name="transportRequestDestinationMaterial">Silinecek TransportRequestDestinationMaterial</param>
        /// <param name="isHardDelete">Kalıcı silme yapılsın mı?</param>
        void DeleteTransportRequestDestinationMaterial(TransportRequestDestinationMaterial transportRequestDestinationMaterial, bool isHardDelete = false);

        /// <summary>
        /// Bir TransportRequestDestinationMaterial'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportRequestDestinationMaterialId">Yüklenecek TransportRequestDestinationMaterial Id</param>
        /// <returns>TransportRequestDestinationMaterial</returns>
        TransportRequestDestinationMaterial GetTransportRequestDestinationMaterialById(int transportRequestDestinationMaterialId);

        /// <summary>
        /// Loads the materials whose ids appear in the given array and returns a plain list rather
        /// than a page.
        /// </summary>
        IList<TransportRequestDestinationMaterial> GetTransportRequestDestinationMaterialsByIds(int[] transportRequestDestinationMaterialIds);

        /// <summary>
        /// Taşıma Talebi Varış Noktası Malzemelerini çağırır
        /// </summary>
        /// <param name=" transportRequestDestinationId"> Taşıma Talebi Varış Noktası Id</param>   
        /// <param name=" materialId">Malzeme Id</param>     
        /// <param name=" customerId">Müşteri Id</param>   
        /// <param name=" customerTransportDestinationId">Müşteri Taşıma Noktası Id</param>   
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Varış Noktası Malzemesi Listesi</returns>
        IPagedList<TransportRequestDestinationMaterial> GetAllTransportRequestDestinationMaterials(int? transportRequestDestinationId = null, int? materialId = null,
                                                                                         string deliveryNumber = null,string salesOrderNumber = null, int? customerId = null, int? customerTransportDestinationId = null, bool showDeleted = false,
                                                                                         int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Overload that searches by transport request and destination type. Every argument is
        /// optional, so a call with no arguments or only named arguments can match both overloads
        /// and will not compile; give at least one argument that fixes the overload.
        /// </summary>
        IPagedList<TransportRequestDestinationMaterial> GetAllTransportRequestDestinationMaterials(int? transportRequestId = null, int? transportRequestDestinationTypeId = null, int? materialId = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Returns a deferred query that the caller can refine before it runs; a null filter leaves
        /// the set unfiltered.
        /// </summary>
        IQueryable<TransportRequestDestinationMaterial> GetTransportRequestDestinationMaterials(Expression<Func<TransportRequestDestinationMaterial, bool>> filter = null);

        void InsertLoadingType(LoadingType loadingType);

        void UpdateLoadingType(LoadingType loadingType);

        void DeleteLoadingType(LoadingType loadingType);

        LoadingType GetLoadingTypeById(int loadingTypeId);

        /// <summary>
        /// Both filters are optional, and with the default paging every matching loading type comes
        /// back on one page.
        /// </summary>
        IPagedList<LoadingType> GetAllLoadingTypes(int? parentId = null, string description = null, int pageIndex = 0, int pageSize = Int32.MaxValue);

        /// <summary>
        /// Returns a single destination id chosen by transport request id and order date.
        /// </summary>
        int GetFurthestDestinationIdByTransportRequestIdandOrderDate(int Id,DateTime transportOrderDate);
    }
}
