namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class CustomerTaxOfficeTaxNumberFieldsAdded : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CustomerTaxOfficeTaxNumberFieldsAdded));
        
        string IMigrationMetadata.Id
        {
            get { return "202008081228473_Customer-TaxOffice-TaxNumber-Fields-Added"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
