/*
 * Holds one row of a return-load plan dashboard: a country, a city and a town by name, plus a
 * VehicleCount integer, with no ids or behaviour.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportOrders
{
    public class TransportVehicleReturnLoadPlanDashboardModel : BaseAppModel
    {
        [AppResourceDisplayName("Web.Countries.Fields.CountryName")]
        public string CountryName { get; set; }

        [AppResourceDisplayName("Web.Countries.Cities.Fields.CityName")]
        public string CityName { get; set; }

        [AppResourceDisplayName("Web.Countries.Cities.Towns.Fields.TownName")]
        public string TownName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Dashboard.Fields.VehicleCount")]
        public int VehicleCount { get; set; }
    }
}
