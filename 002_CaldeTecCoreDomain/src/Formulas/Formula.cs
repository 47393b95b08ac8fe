/*
 * Stores a named formula as two strings, a scheme and a calculation, together with the parameters
 * it uses through FormulaParameterMappings. Both ids are nullable, so a formula may be narrowed to
 * a transport destination, a vehicle type, both or neither. IsDefault flags a default formula, but
 * nothing here ensures there is only one.
 */
using System;
using System.Collections.Generic;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Core.Domain.Formulas
{
    public class Formula : BaseEntity
    {
        private ICollection<FormulaParameter> _formulaParameterMappings;

        public string FormulaName { get; set; }

        public string FormulaDescription { get; set; }

        public string FormulaScheme { get; set; }
        public string FormulaCalculation { get; set; }

        public bool IsDeleted { get; set; }

        public int? TransportDestinationId { get; set; }

        public int? TransportVehicleTypeId { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public bool IsDefault { get; set; }

        public virtual TransportDestination TransportDestination { get; set; }

        public virtual TransportVehicleType TransportVehicleType { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }

        public virtual ICollection<FormulaParameter> FormulaParameterMappings
        {
            // Created empty on first read and cached, so parameter lookups never meet a null
            // collection.
            get { return _formulaParameterMappings ?? (_formulaParameterMappings = new List<FormulaParameter>()); }
            protected set { _formulaParameterMappings = value; }
        }
    }
}
