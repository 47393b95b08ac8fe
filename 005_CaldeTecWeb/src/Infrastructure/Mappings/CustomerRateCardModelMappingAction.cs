/*
 * Builds two display strings for a customer rate card view model: the kilometre range, and the
 * validity period in the current culture's short date format.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Web.Models.Customers;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class CustomerRateCardModelMappingAction : IMappingAction<CustomerRateCard, CustomerRateCardModel>
    {
        public void Process(CustomerRateCard source, CustomerRateCardModel destination, ResolutionContext context)
        {
            // With no start value the range stays unset, even if an end exists. In an English
            // culture, 1500 to 3000 gives "1,500 - 3,000", and 1500 with no end gives "1,500+".
            if (source.KmRangeFrom.HasValue)
            {
                destination.KmRangeInfo = string.Format(
                    "{0:#,0.##}{1}", 
                    source.KmRangeFrom.Value,
                    source.KmRangeTo.HasValue ? string.Format(" - {0:#,0.##}", source.KmRangeTo.Value) : "+"
                );
            }

            destination.ValidityDateRange = string.Format("{0:d} - {1:d}", source.ValidityStartDate, source.ValidityEndDate);
        }
    }
}
