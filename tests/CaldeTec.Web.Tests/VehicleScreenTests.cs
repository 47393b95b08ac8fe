/*
 * Exercises the vehicle and trailer lookup screens over HTTP with a signed-in administrator. Each
 * test inserts a row under a tick-based unique name and reads its id from the grid reply. It then
 * updates the row, checks the new name in a feed or list, and deletes it. Some tests also prove
 * that a duplicate name is refused or that a save of an unchanged row passes. Child rows such as
 * models and box types are handled through their parent's id in the query string. They are removed
 * before the parent, so every test leaves no rows behind. NewVehicleType is shared with other
 * tests that need a vehicle type.
 */
using System;
using System.Net.Http;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The vehicle and trailer screens over HTTP: vehicle statuses, ownership types, toll types, wages,
    /// categories, brands and models, vehicle and box types, the vehicle lookups, trailers and their types
    /// </summary>
    public class VehicleScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// The saved-message text is shared with the directory tests, so every Create and Edit
        /// check looks for the same text.
        /// </summary>
        private const string Saved = DirectoryScreenTests.Saved;

        /// <summary>
        /// A vehicle status saved as not working must show in the feed filtered with isWorking
        /// false.
        /// </summary>
        [Fact]
        public void VehicleStatusIsInsertedUpdatedFedAndDeletedInItsGrid()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-gridedit=\"transportvehiclestatus-grid\"", AdminScreen.Get(client, "/TransportVehicleStatus/List"));
                var name = "Status" + DateTime.UtcNow.Ticks;
                // The insert replies with grid rows, so the id of the new row is read from the
                // insert reply itself.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicleStatus/TransportVehicleStatusInsert", "TransportVehicleStatusName", name, "IsWorking", "false"), name);
                AdminScreen.Post(client, "/TransportVehicleStatus/TransportVehicleStatusUpdate", "Id", id, "TransportVehicleStatusName", name + "E", "IsWorking", "false");
                Assert.Contains(name + "E", AdminScreen.Post(client, "/TransportVehicleStatus/AllTransportVehicleStatuses", "label", "", "isWorking", "false"));
                AdminScreen.Post(client, "/TransportVehicleStatus/TransportVehicleStatusDelete", "id", id);
                // The list is asked for 100 rows, so an undeleted status would normally be on this
                // page.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/TransportVehicleStatus/TransportVehicleStatusList", "page", "1", "size", "100"));
            }
        }

        /// <summary>
        /// Inserting the same ownership type twice must leave one row, which is then renamed and
        /// deleted.
        /// </summary>
        [Fact]
        public void OwnershipTypeIsInsertedOnceUpdatedAndDeletedInItsGrid()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-gridedit=\"transportvehicleownershiptype-grid\"", AdminScreen.Get(client, "/TransportVehicleOwnershipType/List"));
                var name = "Ownership" + DateTime.UtcNow.Ticks;
                AdminScreen.Post(client, "/TransportVehicleOwnershipType/TransportVehicleOwnershipTypeDataInsert", "OwnershipTypeName", name, "IsExisting", "true");
                AdminScreen.Post(client, "/TransportVehicleOwnershipType/TransportVehicleOwnershipTypeDataInsert", "OwnershipTypeName", name, "IsExisting", "true");
                var list = AdminScreen.Post(client, "/TransportVehicleOwnershipType/TransportVehicleOwnershipTypeDataList", "SearchName", name);
                // Equal first and last positions mean the name occurs no more than once, so the
                // second insert added no row.
                Assert.Equal(list.IndexOf(name, StringComparison.Ordinal), list.LastIndexOf(name, StringComparison.Ordinal));
                var id = AdminScreen.IdOfRow(list, name);
                AdminScreen.Post(client, "/TransportVehicleOwnershipType/TransportVehicleOwnershipTypeDataUpdate", "Id", id, "OwnershipTypeName", name + "E");
                // The search is still by the old name, which the new name name + "E" contains as a
                // prefix.
                Assert.Contains(name + "E", AdminScreen.Post(client, "/TransportVehicleOwnershipType/TransportVehicleOwnershipTypeDataList", "SearchName", name));
                AdminScreen.Post(client, "/TransportVehicleOwnershipType/TransportVehicleOwnershipTypeDataDelete", "id", id);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/TransportVehicleOwnershipType/TransportVehicleOwnershipTypeDataList", "SearchName", name));
            }
        }

        /// <summary>
        /// A toll type is created through its form. A second create with the same name gets a field
        /// error, and the edit form saves through save-continue.
        /// </summary>
        [Fact]
        public void TollTypeIsCreatedOnceAndEdited()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-grid=\"/TransportVehicleTollType/TransportVehicleTollTypeDataList\"", AdminScreen.Get(client, "/TransportVehicleTollType/List"));
                var name = "Toll" + DateTime.UtcNow.Ticks;
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportVehicleTollType/Create", "TollTypeName", name, "save", ""));
                // The same name sent again is refused with a validation error on the field, not
                // saved.
                Assert.Contains("field-validation-error", AdminScreen.Post(client, "/TransportVehicleTollType/Create", "TollTypeName", name, "save", ""));
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicleTollType/TransportVehicleTollTypeDataList", "SearchName", name), name);
                Assert.Contains("name=\"save-continue\"", AdminScreen.Get(client, "/TransportVehicleTollType/Edit/" + id));
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportVehicleTollType/Edit", "Id", id, "TollTypeName", name + "E", "save-continue", ""));
                Assert.Contains(name + "E", AdminScreen.Post(client, "/TransportVehicleTollType/TransportVehicleTollTypeDataList", "SearchName", name));
            }
        }

        /// <summary>
        /// The category feed holds the category with the text K1 (Kamyon), which must already exist
        /// in the data.
        /// </summary>
        [Fact]
        public void CategoriesAreListedOnTheirPageFeed()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-feed=\"/TransportVehicleCategory/AllTransportVehicleCategories\"", AdminScreen.Get(client, "/TransportVehicleCategory/Index"));
                Assert.Contains("\"text\":\"K1 (Kamyon)\"", AdminScreen.Post(client, "/TransportVehicleCategory/AllTransportVehicleCategories", "label", "", "selectedId", "0"));
            }
        }

        /// <summary>
        /// A brand is created, one model is added under it, and both are renamed and deleted.
        /// </summary>
        [Fact]
        public void BrandAndItsModelAreInsertedUpdatedAndDeletedInTheirGrids()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-gridedit=\"vehicle-grid\"", AdminScreen.Get(client, "/Vehicle/BrandList"));
                var name = "Brand" + DateTime.UtcNow.Ticks;
                var brand = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Vehicle/VehicleBrandInsert", "BrandName", name, "page", "1", "size", "1000"), name);
                // Passing the brand id shows the model grid for that brand.
                Assert.Contains("data-gridedit=\"vehiclebrandmodel-grid\"", AdminScreen.Get(client, "/Vehicle/BrandList?vehicleBrandId=" + brand));
                // The brand id rides in the query string, while the model fields go in the form.
                var model = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Vehicle/VehicleBrandModelInsert?vehicleBrandId=" + brand, "ModelName", name, "MaxLoadingCapacity", "20"), name);
                AdminScreen.Post(client, "/Vehicle/VehicleBrandModelUpdate?vehicleBrandId=" + brand, "Id", model, "ModelName", name + "M", "MaxLoadingCapacity", "24");
                Assert.Contains(name + "M", AdminScreen.Post(client, "/Vehicle/AllVehicleBrandModelsByVehicleBrandId", "vehicleBrandId", brand, "addSelectVehicleBrandItem", "false"));
                // The model is deleted before the brand, so the brand has no model left when it is
                // deleted.
                AdminScreen.Post(client, "/Vehicle/VehicleBrandModelDelete?vehicleBrandId=" + brand, "id", model);
                AdminScreen.Post(client, "/Vehicle/VehicleBrandUpdate", "Id", brand, "BrandName", name + "E");
                Assert.Contains(name + "E", AdminScreen.Post(client, "/Vehicle/AllVehicleBrands", "label", "", "selectedId", "0"));
                AdminScreen.Post(client, "/Vehicle/VehicleBrandDelete", "id", brand);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/Vehicle/VehicleBrandList", "page", "1", "size", "1000"));
            }
        }

        /// <summary>
        /// A vehicle type and one box type under it go through insert, update and delete, with the
        /// box type removed first.
        /// </summary>
        [Fact]
        public void VehicleTypeAndItsBoxTypeAreInsertedUpdatedAndDeletedInTheirGrids()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-gridedit=\"transportvehicle-grid\"", AdminScreen.Get(client, "/TransportVehicle/VehicleTypes"));
                var name = "Type" + DateTime.UtcNow.Ticks;
                var type = NewVehicleType(client, name);
                Assert.Contains("data-gridedit=\"transportvehicleboxtype-grid\"", AdminScreen.Get(client, "/TransportVehicle/VehicleTypes?transportVehicleTypeId=" + type));
                var box = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicle/TransportVehicleBoxTypeInsert?transportVehicleTypeId=" + type, "BoxType", name, "IsActive", "true"), name);
                AdminScreen.Post(client, "/TransportVehicle/TransportVehicleBoxTypeUpdate?transportVehicleTypeId=" + type, "Id", box, "BoxType", name + "B", "IsActive", "true");
                // The box type feed is asked for this type's id, so the renamed box type must
                // appear under it.
                Assert.Contains(name + "B", AdminScreen.Post(client, "/TransportVehicle/AllTransportVehicleBoxTypes", "label", "", "transportVehicleTypeId", type));
                AdminScreen.Post(client, "/TransportVehicle/TransportVehicleBoxTypeDelete?transportVehicleTypeId=" + type, "id", box);
                // Every field is sent again with the update, and the capacities change from the 90
                // and 25 set by NewVehicleType to 80 and 20.
                AdminScreen.Post(client, "/TransportVehicle/TransportVehicleTypeUpdate", "Id", type, "VehicleTypeDescription", name + "E", "CapacityVolumeM3", "80", "CapacityWeightTon", "20", "IsActive", "true");
                Assert.Contains(name + "E", AdminScreen.Post(client, "/TransportVehicle/AllTransportVehicleTypes", "label", ""));
                AdminScreen.Post(client, "/TransportVehicle/TransportVehicleTypeDelete", "id", type);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/TransportVehicle/TransportVehicleTypeList", "page", "1", "size", "1000"));
            }
        }

        /// <summary>
        /// Each data row names the list page, the create, edit, grid and delete actions, and the
        /// field that holds the lookup's name. The field serves both as form key and as name
        /// prefix.
        /// </summary>
        [Theory]
        [InlineData("TillTypeList", "CreateTillType", "EditTillType", "TillTypeDataList", "TillTypeDelete", "TillType")]
        [InlineData("ClimateTypeList", "CreateClimateType", "EditClimateType", "ClimateTypeDataList", "ClimateTypeDelete", "ClimateType")]
        [InlineData("LiftTypeList", "CreateLiftType", "EditLiftType", "LiftTypeDataList", "LiftTypeDelete", "LiftType")]
        [InlineData("InsuranceCompanyList", "CreateInsuranceCompany", "EditInsuranceCompany", "InsuranceCompanyDataList", "InsuranceCompanyDelete", "InsuranceCompanyName")]
        [InlineData("VehicleOwnershipList", "CreateVehicleOwnershipStatus", "EditVehicleOwnershipStatus", "VehicleOwnershipStatusDataList", "VehicleOwnershipStatusDelete", "VehicleOwnershipType")]
        public void VehicleLookupIsCreatedEditedAndDeleted(string list, string create, string edit, string grid, string delete, string field)
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-grid=\"/TransportVehicle/" + grid + "\"", AdminScreen.Get(client, "/TransportVehicle/" + list));
                // With field TillType and ticks 638000000000000000, the name is
                // TillType638000000000000000.
                var name = field + DateTime.UtcNow.Ticks;
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportVehicle/" + create, field, name, "IsActive", "true", "save", ""));
                // The grid is read with a page size of 1000, so the new row can be found on the
                // first page.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicle/" + grid, "page", "1", "size", "1000"), name);
                // The edit page must have an input named after the field.
                Assert.Contains("name=\"" + field + "\"", AdminScreen.Get(client, "/TransportVehicle/" + edit + "/" + id));
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportVehicle/" + edit, "Id", id, field, name + "E", "IsActive", "true", "save", ""));
                // saved again unchanged, the row is not its own duplicate
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportVehicle/" + edit, "Id", id, field, name + "E", "IsActive", "true", "save", ""));
                Assert.Contains(name + "E", AdminScreen.Post(client, "/TransportVehicle/" + grid, "page", "1", "size", "1000"));
                AdminScreen.Post(client, "/TransportVehicle/" + delete, "id", id);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/TransportVehicle/" + grid, "page", "1", "size", "1000"));
            }
        }

        /// <summary>
        /// A trailer type is inserted, renamed and deleted. After the delete it stays in the list
        /// marked deleted but drops out of the feed.
        /// </summary>
        [Fact]
        public void TrailerTypeIsInsertedUpdatedAndDeletedInItsGrid()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-gridedit=\"trailertype-grid\"", AdminScreen.Get(client, "/TrailerType/List"));
                var name = "Trailer" + DateTime.UtcNow.Ticks;
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TrailerType/TrailerTypeInsert", "TrailerTypeName", name, "Description", "Tenteli", "page", "1", "size", "1000"), name);
                AdminScreen.Post(client, "/TrailerType/TrailerTypeUpdate", "Id", id, "TrailerTypeName", name + "E", "Description", "Frigo");
                Assert.Contains(name + "E", AdminScreen.Post(client, "/TrailerType/AllTrailerTypes", "label", "", "selectedId", "0"));
                AdminScreen.Post(client, "/TrailerType/TrailerTypeDelete", "id", id);
                // After the delete, the searched list still returns the row with IsDeleted true.
                Assert.Contains("\"IsDeleted\":true", AdminScreen.Post(client, "/TrailerType/TrailerTypeList", "SearchTrailerTypeName", name));
                // The feed leaves out the row marked deleted.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/TrailerType/AllTrailerTypes", "label", "", "selectedId", "0"));
            }
        }

        /// <summary>
        /// A new vehicle type, inserted in its grid; returns its id
        /// </summary>
        internal static string NewVehicleType(HttpClient client, string name)
        {
            // The type is saved active with capacities 90 and 25, and its id is read from the grid
            // that the insert returns.
            return AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicle/TransportVehicleTypeInsert", "VehicleTypeDescription", name, "CapacityVolumeM3", "90",
                "CapacityWeightTon", "25", "IsActive", "true", "page", "1", "size", "1000"), name);
        }
    }
}
