/*
 * Holds one transport order's data for a report view: date, number, weights, costs, carrier,
 * creator and status. Most fields are labelled through a localized resource key, and the order's
 * materials and route destinations sit in nested model lists. The class has no logic beyond
 * starting both lists empty.
 */
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.TransportRequestDestinations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CaldeTec.Web.Models.Reports
{
 public class TransportOrderReportModel : BaseAppModel
 {
  /// <summary>
  /// Both collections start as empty lists, so code that reads or adds to them right after
  /// construction needs no null check. A later setter can still assign null.
  /// </summary>
  public TransportOrderReportModel()
  {
   TransportMaterials = new List<TransportRequestDestinationMaterialModel>();
   TransportOrderRoutes = new List<TransportRequestDestinationModel>();
  }

  public int Id { get; set; }

  [AppResourceDisplayName("Web.TransportOrderReportModel.Fields.TransportOrderDate")]
  public DateTime TransportOrderDate { get; set; }

  [AppResourceDisplayName("Web.TransportOrderReportModel.Fields.TransportOrderNumber")]
  public string TransportOrderNumber { get; set; }

  [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderLoadingDestinationName")]
  public string TransportOrderLoadingDestinationName { get; set; }

  [AppResourceDisplayName("Web.TransportOrderReportModel.Fields.TransportOrderBilledWeight")]
  public decimal TransportOrderBilledWeight { get; set; }

  [AppResourceDisplayName("Web.TransportOrderReportModel.Fields.TransportOrderMaterialWeight")]
  public decimal TransportOrderMaterialWeight { get; set; }

  [AppResourceDisplayName("Web.TransportOrders.Fields.KMDifference")]
  public decimal KMDifference { get; set; }

  [AppResourceDisplayName("Web.TransportOrders.Fields.KMDifferenceCost")]
  public decimal KMDifferenceCost { get; set; }

  [AppResourceDisplayName("Web.TransportOrderReportModel.Fields.BillNumber")]
  public string BillNumber { get; set; }

  [AppResourceDisplayName("Web.TransportOrderReportModel.Fields.CustomerNames")]
  public string CustomerNames { get; set; }

  [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderWeigthandBilledTonnageDifference")]
  public decimal TransportOrderWeigthandBilledTonnageDifference { get; set; }

  /// <summary>
  /// Unlike the other measures, this percentage is a double rather than a decimal, so arithmetic
  /// that mixes it with them needs an explicit conversion.
  /// </summary>
  [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderWeightPercentage")]
  public double TransportOrderWeightPercentage { get; set; }

  /// <summary>
  /// This id and the name below share one resource key, so both show under the same label.
  /// </summary>
  [AppResourceDisplayName("Web.TransportOrders.Fields.CarrierCompany")]
  public int CarrierCompanyId { get; set; }

  [AppResourceDisplayName("Web.TransportOrders.Fields.CarrierCompany")]
  public string CarrierCompanyName { get; set; }

  [AppResourceDisplayName("Web.TransportOrder.Price.Fields.TotalPrice")]
  public decimal TransportCost { get; set; }

  /// <summary>
  /// Shares the TotalPrice label with TransportCost and holds the cost as text, separate from the
  /// numeric value above.
  /// </summary>
  [AppResourceDisplayName("Web.TransportOrder.Price.Fields.TotalPrice")]
  public string TransportCostFormatted { get; set; }

  [AppResourceDisplayName("Web.Report.Field.DriverVehicleInfo")]
  public string DriverVehicleInfo { get; set; }

  /// <summary>
  /// The id and the info string below share one resource key, as with the carrier fields.
  /// </summary>
  [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderOpenedByUser")]
  public int CreatorUserId { get; set; }

  [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderOpenedByUser")]
  public string CreatorUserInfo { get; set; }

  /// <summary>
  /// These three properties have no display-name attribute, so this class gives them no localized
  /// label.
  /// </summary>
  public string VehiclePlateNumber { get; set; }
  public string DriverName { get; set; }
  public decimal TotalOrderWeight { get; set; }

  [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderStatus")]
  public TransportOrderStatus TransportOrderStatus { get; set; }
  /// <summary>
  /// Each list holds nested models built from TransportRequestDestinations types, one entry per
  /// material or route destination.
  /// </summary>
  public List<TransportRequestDestinationMaterialModel> TransportMaterials { get; set; }
  public List<TransportRequestDestinationModel> TransportOrderRoutes { get; set; }
 }
}
