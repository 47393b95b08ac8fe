/*
 * Maps fuel providers to a table keyed by Id, with a required name of at most 100 characters.
 */
using CaldeTec.Core.Domain.Fuel;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.Fuel
{
    public class FuelProviderMap : AppEntityTypeConfiguration<FuelProvider>
    {
        public FuelProviderMap()
        {
            this.HasKey(x => x.Id);

            this.Property(x => x.Name)
                .IsRequired()
                .HasMaxLength(100);
        }
    }
}
