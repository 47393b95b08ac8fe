namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class CurrentAccoutPostalCode2Town2CodeTown2NameCity2CodeCity2NameFieldsAdded : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CurrentAccoutPostalCode2Town2CodeTown2NameCity2CodeCity2NameFieldsAdded));
        
        string IMigrationMetadata.Id
        {
            get { return "202005181124273_CurrentAccout-PostalCode2-Town2Code-Town2Name-City2Code-City2Name-Fields-Added"; }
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
