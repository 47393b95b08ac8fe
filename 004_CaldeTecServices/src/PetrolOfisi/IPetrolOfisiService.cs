/*
 * Declares reading fuel purchase details from a start time, optionally for one plate. Such a list
 * can be passed to SendDbForPoPurchasesDetail with the same start time, an optional plate and an
 * optional vehicle dictionary keyed by string.
 */
using CaldeTec.Core.Domain.PetrolOfisi;
using CaldeTec.Services.Shell;
using System;
using System.Collections.Generic;

namespace CaldeTec.Services.PetrolOfisi
{
    /// <summary>
    /// PetrolOfisi sınıfına ilişkin servisler
    /// </summary>
    public partial interface IPetrolOfisiService
    {
        List<PurchaseDetail> GetPurchaseDetail(DateTime StartTime, string plate = null);

        void SendDbForPoPurchasesDetail(DateTime StartTime, List<PurchaseDetail> purchases, Dictionary<string, List<TransportVehiclePlateModel>> _transportVehicleList = null,string plate=null);

    }
}
