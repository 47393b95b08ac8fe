/*
 * Names a transfer type, gives it a numeric code and links it to a bonus type by id.
 */
using CaldeTec.Core.Domain.Payments;

namespace CaldeTec.Core.Domain.Directory
{
    public class TransferType : BaseEntity
    {
        public string TransferTypeName { get; set; }
        public int TransferTypeCode { get; set; }
        public int BonusTypeId { get; set; }

        public BonusType BonusType { get; set; }
    }
}
