using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping
{
    public abstract class AppEntityTypeConfiguration<T> : EntityTypeConfiguration<T> where T : class
    {
        protected AppEntityTypeConfiguration()
        {
            // PostInitialize runs from the base constructor, before the derived map constructor
            // body, so an override sees no mappings configured by that constructor yet.
            this.PostInitialize();
        }

        protected virtual void PostInitialize()
        {
            //Developers can override this method in custom partial classes
            //in order to add some custom initialization code to constructors
        }
    }
}
