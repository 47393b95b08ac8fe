/*
 * Ties a transport vehicle to a current account with an effective date, recording which user made
 * the assignment and when.
 */
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleCurrentAccount : BaseEntity
    {
        public int TransportVehicleId { get; set; }
        public int CurrentAccountId { get; set; }
        /// <summary>
        /// EffectiveDate and AssignedDate are kept as separate values and may differ.
        /// </summary>
        public DateTime EffectiveDate { get; set; }
        public int AssignedUserId { get; set; }
        public DateTime AssignedDate { get; set; }

        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual CurrentAccount CurrentAccount { get; set; }
        public virtual User AssignedUser { get; set; }
    }
}
