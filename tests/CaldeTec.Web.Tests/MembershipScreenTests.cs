/*
 * Drives the membership package, purchase, invoice and promotion screens as a signed-in admin.
 * Each test makes its records under a tick-based name and reads their ids back from the list JSON.
 * It then follows them through edit, feed, export, cancel or delete. Edits are posted from the
 * form read back off the edit page, with only a few fields changed, so the rest are posted just as
 * the page rendered them. NewPackage and NewPromotionType create the records the tests build on;
 * UpdatedInvoice digs the invoice update form out of a JSON reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The membership and promotion screens over HTTP: membership packages, buying credits and the
    /// invoice it makes, promotion types and promotions
    /// </summary>
    public class MembershipScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// The saved-notice text is shared with DirectoryScreenTests.
        /// </summary>
        private const string Saved = DirectoryScreenTests.Saved;

        [Fact]
        public void PackageIsCreatedRecommendedShownAndEdited()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"membership-grid\"", AdminScreen.Get(client, "/Membership/Packages"));
                var name = "Paket" + DateTime.UtcNow.Ticks;
                var id = NewPackage(client, name);
                // The [^{]* part keeps the match inside a single JSON row, so the IsRecommended
                // true found belongs to this package and not to a later row.
                Assert.Matches("\"PackageName\":\"" + name + "\"[^{]*\"IsRecommended\":true", AdminScreen.Post(client, "/Membership/MembershipPackageList", "SearchPackageName", name));
                Assert.Contains(name, AdminScreen.Get(client, "/Membership/PackageDetail/" + id));
                var edit = AdminScreen.Get(client, "/Membership/EditPackage/" + id);
                // The edit page must carry the locale name that NewPackage posted with the " EN"
                // suffix.
                Assert.Contains("value=\"" + name + " EN\"", edit);
                // A create with an empty PackageName must show a field error.
                Assert.Contains("field-validation-error", AdminScreen.Post(client, "/Membership/CreatePackage", "PackageName", "", "PackageDescription", "20 kontör", "PackagePrice", "100", "CreditsCount", "20", "save", ""));
                // The edit is posted from the fields the edit page rendered, so only CreditsCount
                // and the save button differ from the stored package.
                var fields = AdminScreen.FormOf(edit, "membership-form");
                AdminScreen.Set(fields, "CreditsCount", "25");
                AdminScreen.Set(fields, "save", "");
                // The field list is posted as form content directly, since AdminScreen.Post takes
                // name and value arguments rather than a read-back form.
                Assert.Contains(Saved, client.PostAsync("/Membership/EditPackage", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                // CreditsCount comes back as a bare number in the list JSON.
                Assert.Contains("\"CreditsCount\":25", AdminScreen.Post(client, "/Membership/MembershipPackageList", "SearchPackageName", name));
            }
        }

        [Fact]
        public void PackageBoughtByCardGivesAnInvoiceThatIsUpdatedAndCancelled()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Paket" + DateTime.UtcNow.Ticks;
                var package = NewPackage(client, name);
                Assert.Contains("/Membership/Purchase/" + package, AdminScreen.Get(client, "/Membership/PurchasePackage"));
                var purchase = AdminScreen.FormOf(AdminScreen.Get(client, "/Membership/Purchase/" + package), "membership-form");
                // For payment type 2 the form comes back inside a JSON string, so its quotes
                // appear escaped in the expected text.
                Assert.Contains("name=\\\"BankAccountId\\\"", AdminScreen.Post(client, "/Membership/PreparePaymentForm", "paymentTypeId", "2"));
                Assert.Contains("\"result\":true", AdminScreen.Post(client, "/Membership/PreparePaymentForm", "paymentTypeId", "1"));
                // The lowercase paymentTypeId field is dropped so that the post carries one
                // payment type: the PaymentTypeId value set next.
                purchase.RemoveAll(f => f.Key == "paymentTypeId");
                AdminScreen.Set(purchase, "PaymentTypeId", "1");
                var bought = client.PostAsync("/Membership/Purchase", new FormUrlEncodedContent(purchase)).Result;
                // The response is the redirect itself, not the page it points to, and its Location
                // must be the result page.
                Assert.Equal("/Membership/PurchaseResult", bought.Headers.Location.OriginalString);
                // The purchase response is handed to AdminProgram.KeepCookies before the result
                // page is opened.
                AdminProgram.KeepCookies(client, bought);
                Assert.Contains("id=\"purchase-result\"", AdminScreen.Get(client, "/Membership/PurchaseResult"));

                var page = AdminScreen.Get(client, "/Accounting/Invoices");
                Assert.Contains("id=\"accounting-grid\"", page);
                // the detail (which holds the update form) is shown after the detail form, not nested in it
                Assert.Matches("id=\"invoicedetail-form\"(?:(?!<output)[\\s\\S])*</form>\\s*<output form=\"invoicedetail-form\">", page);
                // The invoice list is read with SearchIsPaymentReceived set to -1 and a page size
                // of 1000; every invoice list read in this test uses these.
                var invoices = AdminScreen.Post(client, "/Accounting/AccountingInvoiceList", "SearchIsPaymentReceived", "-1", "size", "1000");
                var invoice = AdminScreen.IdOfRow(invoices, "\"MembershipPackageName\":\"" + name + "\"");
                // The invoice must match payment type 1 with bill status 2 and must drop out when
                // payment type 2 is asked for.
                Assert.Contains(name, AdminScreen.Post(client, "/Accounting/AccountingInvoiceList", "SearchIsPaymentReceived", "-1", "SearchPaymentTypeId", "1", "SearchBillStatusId", "2", "size", "1000"));
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/Accounting/AccountingInvoiceList", "SearchIsPaymentReceived", "-1", "SearchPaymentTypeId", "2", "size", "1000"));
                // A mail to the admin address that names the package must have been sent.
                Assert.NotNull(CompanyScreenTests.SentMail(client, AdminProgram.AdminEmail, name));
                Assert.Contains("UpdateInvoice", AdminScreen.Post(client, "/Accounting/AccountingInvoiceDetail", "invoiceId", invoice));
                // The update posts the form that UpdatedInvoice built from the detail reply.
                Assert.Contains("\"modelSaveSuccess\":true", AdminScreen.Post(client, "/Accounting/UpdateInvoice", UpdatedInvoice(client, invoice)));
                // After the update the invoice must appear under bill status 1, the value that
                // UpdatedInvoice set.
                Assert.Contains(name, AdminScreen.Post(client, "/Accounting/AccountingInvoiceList", "SearchIsPaymentReceived", "-1", "SearchBillStatusId", "1", "size", "1000"));
                Assert.Contains("\"modelSaveSuccess\":true", AdminScreen.Post(client, "/Accounting/CancelPayment", "invoiceId", invoice));
                // Once the payment is cancelled, no row names the package any more.
                Assert.DoesNotContain("\"MembershipPackageName\":\"" + name + "\"", AdminScreen.Post(client, "/Accounting/AccountingInvoiceList", "SearchIsPaymentReceived", "-1", "size", "1000"));
            }
        }

        [Fact]
        public void PromotionTypeIsCreatedEditedFedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"promotiontype-grid\"", AdminScreen.Get(client, "/PromotionType/List"));
                var name = "Promo" + DateTime.UtcNow.Ticks;
                var id = NewPromotionType(client, name);
                AdminScreen.Get(client, "/PromotionType/Edit/" + id);
                Assert.Contains(Saved, AdminScreen.Post(client, "/PromotionType/Edit", "Id", id, "Name", name + "E", "save", ""));
                Assert.Contains(name + "E", AdminScreen.Post(client, "/PromotionType/AllPromotionTypes", "label", ""));
                // The delete's response is not checked; the three reads that follow prove the type
                // is gone from the feed, the list and the promotion form.
                AdminScreen.Post(client, "/PromotionType/PromotionTypeDelete", "id", id);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/PromotionType/AllPromotionTypes", "label", ""));
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/PromotionType/PromotionTypeDataList", "NameForSearch", name));
                Assert.DoesNotContain(name, AdminScreen.Get(client, "/Promotion/Create"));
            }
        }

        [Fact]
        public void PromotionForARegionIsCreatedEditedExportedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"promotion-grid\"", AdminScreen.Get(client, "/Promotion/List"));
                AdminScreen.Get(client, "/Promotion/Create");
                var name = "Promo" + DateTime.UtcNow.Ticks;
                var type = NewPromotionType(client, name);
                // NewTown returns the country, city and town ids in that order, used as index 0, 1
                // and 2.
                var town = DirectoryScreenTests.NewTown(client);
                // The region's create response is not checked; the list search must find it by
                // name.
                AdminScreen.Post(client, "/Region/Create", "Name", name, "Address", "Adres", "CountryId", town[0], "CityId", town[1], "TownId", town[2], "Latitude", "41", "Longitude", "29", "save", "");
                var region = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Region/RegionList", "SearchName", name), "\"Name\":\"" + name + "\"");
                var promotion = new[] { "PromotionTypeId", type, "RegionId", region, "ValidityFromDate", "2030-01-01", "ValidityToDate", "2030-12-31", "PromotionAmount", "150", "PromotionLowerBound", "3", "PromotionGivenCount", "1", "save", "" };
                Assert.Contains(Saved, AdminScreen.Post(client, "/Promotion/Create", promotion));
                // The promotion is looked up by its region and picked out by its promotion type's
                // name.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Promotion/PromotionDataList", "RegionIdForSearch", region), "\"PromotionTypeName\":\"" + name + "\"");

                // The edit posts the rendered form with only PromotionLowerBound and save changed.
                var fields = AdminScreen.FormOf(AdminScreen.Get(client, "/Promotion/Edit/" + id), "promotion-form");
                AdminScreen.Set(fields, "PromotionLowerBound", "5");
                AdminScreen.Set(fields, "save", "");
                Assert.Contains(Saved, client.PostAsync("/Promotion/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                Assert.Contains("\"PromotionLowerBound\":5", AdminScreen.Post(client, "/Promotion/PromotionDataList", "RegionIdForSearch", region));

                // A post to the list page with the exportexcel-all key asks for the file instead
                // of the page.
                var export = client.PostAsync("/Promotion/List", new FormUrlEncodedContent(new Dictionary<string, string> { { "RegionIdForSearch", region }, { "exportexcel-all", "" } })).Result;
                // Only the first two bytes of the file are compared, against a fixed signature.
                Assert.Equal(new byte[] { 0x50, 0x4b }, export.Content.ReadAsByteArrayAsync().Result.Take(2));
                AdminScreen.Post(client, "/Promotion/PromotionDelete", "id", id);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/Promotion/PromotionDataList", "RegionIdForSearch", region));
            }
        }

        [Fact]
        public void PromotionGetsADestinationFromTheFeedOfItsForm()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Promo" + DateTime.UtcNow.Ticks;
                var destination = DestinationScreenTests.NewDestination(client, name, true, false);
                // The select tag for TransportDestinationId is cut out so that its data-feed
                // attribute can be read.
                var select = Regex.Match(AdminScreen.Get(client, "/Promotion/Create"), "<select[^>]*name=\"TransportDestinationId\"[^>]*>").Value;
                // The feed URL is HTML-decoded because the attribute holds it entity-encoded, for
                // example with &amp;.
                var feed = WebUtility.HtmlDecode(Regex.Match(select, "data-feed=\"([^\"]*)\"").Groups[1].Value);
                // The feed must list the new destination's id under the "v1" key.
                Assert.Contains("\"v1\":\"" + destination + "\"", AdminScreen.Post(client, feed, "label", "", "selectedId", "0"));
                Assert.Contains(Saved, AdminScreen.Post(client, "/Promotion/Create", "PromotionTypeId", NewPromotionType(client, name), "TransportDestinationId", destination, "ValidityFromDate", "2030-01-01",
                    "ValidityToDate", "2030-12-31", "PromotionAmount", "150", "PromotionLowerBound", "3", "PromotionGivenCount", "1", "save", ""));
                // The promotion is found by its destination through the
                // LoadingDestinationIdForSearch filter.
                Assert.Contains("\"PromotionTypeName\":\"" + name + "\"", AdminScreen.Post(client, "/Promotion/PromotionDataList", "LoadingDestinationIdForSearch", destination));
            }
        }

        private static string NewPackage(HttpClient client, string name)
        {
            // The currency is the first option of the create form's PriceCurrencyId select.
            var currency = CustomerScreenTests.FirstOption(AdminScreen.Get(client, "/Membership/CreatePackage"), "PriceCurrencyId");
            // One locale is posted with language id 2 and the name plus " EN"; the edit page check
            // looks for this value.
            Assert.Contains(Saved, AdminScreen.Post(client, "/Membership/CreatePackage", "PackageName", name, "PackageDescription", "20 kontör", "PackagePrice", "100", "PriceCurrencyId", currency,
                "CreditsCount", "20", "IsActive", "true", "IsRecommended", "true", "Locales[0].LanguageId", "2", "Locales[0].PackageName", name + " EN", "save", ""));
            return AdminScreen.IdOfRow(AdminScreen.Post(client, "/Membership/MembershipPackageList", "SearchPackageName", name), "\"PackageName\":\"" + name + "\"");
        }

        private static string NewPromotionType(HttpClient client, string name)
        {
            // The create page is opened before its post, and its body is not used.
            AdminScreen.Get(client, "/PromotionType/Create");
            Assert.Contains(Saved, AdminScreen.Post(client, "/PromotionType/Create", "Name", name, "save", ""));
            return AdminScreen.IdOfRow(AdminScreen.Post(client, "/PromotionType/PromotionTypeDataList", "NameForSearch", name), "\"Name\":\"" + name + "\"");
        }

        /// <summary>
        /// The invoice detail's update form, as the partial view shows it, with a note and the bill status changed
        /// </summary>
        private static string[] UpdatedInvoice(HttpClient client, string invoice)
        {
            var detail = AdminScreen.Post(client, "/Accounting/AccountingInvoiceDetail", "invoiceId", invoice);
            // The update form's HTML travels in the JSON's modelSaveErrorMessage string. The
            // greedy capture runs to the last "\"}" and Regex.Unescape restores the escaped quotes
            // and characters.
            var html = System.Text.RegularExpressions.Regex.Unescape(System.Text.RegularExpressions.Regex.Match(detail, "\"modelSaveErrorMessage\":\"(.*)\"}").Groups[1].Value);
            // The form has no id, so one is added next to its data-json attribute for FormOf to
            // find it by.
            var form = AdminScreen.FormOf(html.Replace("data-json=\"true\"", "data-json=\"true\" id=\"invoice-form\""), "invoice-form");
            AdminScreen.Set(form, "InvoicingNote", "Kontrol edildi");
            AdminScreen.Set(form, "BillStatusId", "1");
            // The fields are flattened into alternating names and values, the form
            // AdminScreen.Post takes.
            return form.SelectMany(f => new[] { f.Key, f.Value }).ToArray();
        }
    }
}
