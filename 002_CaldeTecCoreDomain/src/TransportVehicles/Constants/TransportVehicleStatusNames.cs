/*
 * Static read-only properties returning the fixed Turkish names of two vehicle statuses.
 */
namespace CaldeTec.Core.Domain.TransportVehicles.Constants
{
    public class TransportVehicleStatusNames
    {
        public static string Suitable { get => "Müsait"; }
        public static string OnTransport { get => "Taşımada"; }
    }
}
