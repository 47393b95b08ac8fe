using System;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Services.TransportOrders.Abstract
{
    /// <summary>
    /// Taşıma Sipariş Standart Masraf Servis Sınıfı Arabirimi
    /// </summary>
    public interface ITransportOrderStandartExpenseService
    {
        /// <summary>
        /// TransportOrderStandartExpense ekler
        /// </summary>
        /// <param name="transportOrderStandartExpense">Yeni Taşıma Sipariş Standart Masraf</param>
        void InsertTransportOrderStandartExpense(TransportOrderStandartExpense transportOrderStandartExpense);

        /// <summary>
        /// Mevcut bir TransportOrderStandartExpense'i günceller
        /// </summary>
        /// <param name="transportOrderStandartExpense">Güncellenecek Taşıma Sipariş Standart Masraf</param>
        void UpdateTransportOrderStandartExpense(TransportOrderStandartExpense transportOrderStandartExpense);

        /// <summary>
        /// Mevcut bir TransportOrderStandartExpense'i siler
        /// </summary>
        /// <param name="transportOrderStandartExpense">Silinecek TransportOrderStandartExpense</param>
        /// <param name="isHardDelete">Kalıcı silme yapılsın mı?</param>
        void DeleteTransportOrderStandartExpense(TransportOrderStandartExpense transportOrderStandartExpense, bool isHardDelete = false);

        /// <summary>
        /// Bir TransportOrderStandartExpense'i Id ye göre yükler     
        /// </summary>
        /// <param name="Id">Yüklenecek TransportOrderStandartExpense Id</param>
        /// <returns>TransportOrderStandartExpense</returns>
        TransportOrderStandartExpense GetTransportOrderStandartExpenseById(int Id);

        /// <summary>
        /// Taşıma Sipariş Standart Masraflarını çağırır
        /// </summary>
        /// <param name=" parentTransportDestinationId"> Üst Taşıma Noktası Id</param>        
        /// <param name=" transportDestinationId"> Taşıma Noktası Id</param>        
        /// <param name=" transportVehicleTypeId"> Taşıma Aracı Tipi Id</param>        
        /// <param name=" validityDate">Geçerlilik Tarihi</param>                
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Sipariş Standart Masraflarını Listesi</returns>
        IPagedList<TransportOrderStandartExpense> GetAllTransportOrderStandartExpenses(int? parentTransportDestinationId = null, int? transportDestinationId = null, int? transportVehicleTypeId = null, DateTime? validityDate = null, int? expenseType = null,
                                        bool showDeleted = false, int? transportVehicleCategoryId = null, int pageIndex = 0, int pageSize = int.MaxValue);

    }
}
