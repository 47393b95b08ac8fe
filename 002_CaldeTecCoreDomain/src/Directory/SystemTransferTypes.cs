/*
 * Supplies three fixed transfer types as static properties, each with a name, a numeric code and a
 * bonus type id. InnerCity uses bonus type 2, while Domestic and International share 1.
 */
namespace CaldeTec.Core.Domain.Directory
{
    public class SystemTransferTypes
    {
        public static TransferType InnerCity
        {
            get
            {
                // Every read builds a new object, so two reads are never the same reference and
                // any change made to one is gone on the next read.
                return new TransferType()
                {
                    TransferTypeName = "Web.TransferType.InnerCity",
                    TransferTypeCode = 110,
                    BonusTypeId = 2
                };
            }
        }

        public static TransferType Domestic
        {
            get
            {
                return new TransferType()
                {
                    TransferTypeName = "Web.TransferType.Domestic",
                    TransferTypeCode = 120,
                    BonusTypeId = 1
                };
            }
        }

        public static TransferType International
        {
            get
            {
                return new TransferType()
                {
                    TransferTypeName = "Web.TransferType.International",
                    TransferTypeCode = 130,
                    BonusTypeId = 1
                };
            }
        }
    }
}
