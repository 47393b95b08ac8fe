/*
 * Renders transport orders into a PDF with iTextSharp, either to a stream the caller supplies or
 * to a new file under the export folder whose path is returned. PrintTransportOrderToPdf wraps one
 * order in a list, opens a FileStream and hands off to PrintTransportOrdersToPdf. That method
 * builds one Document and, for each order, adds a header, an order summary, optional bidding
 * tables, a destination table with nested material rows, an optional vehicle table and a footer
 * drawn at absolute coordinates. Fonts come from GetFont, and every table's run direction comes
 * from GetDirection for the chosen language. Orders are separated by page breaks, and the document
 * is closed once after the last order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.Common;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Media;
using CaldeTec.Services.Users;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace CaldeTec.Services.Common
{
    /// <summary>
    /// The injected services are readonly and shared by both print entry points; the file-based
    /// method only opens a stream and delegates to the stream-based one.
    /// </summary>
    public class PdfService : IPdfService
    {
        private readonly ILocalizationService _localizationService;
        private readonly ILanguageService _languageService;
        /// <summary>
        /// Supplies the fallback language when the requested one is missing or unpublished, and the
        /// current user's company id that decides which company the summary shows.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly IPriceFormatter _priceFormatter;
        private readonly IPictureService _pictureService;
        /// <summary>
        /// Its current store's Url becomes the link text and target shown in each order's footer.
        /// </summary>
        private readonly IStoreContext _storeContext;
        private readonly ISettingService _settingContext;
        private readonly IWebHelper _webHelper;
        /// <summary>
        /// Vehicles are fetched by order id, while destinations and their materials are fetched by
        /// request id and destination id as the document is built.
        /// </summary>
        private readonly ITransportOrderVehicleService _transportOrderVehicleService;
        private readonly ITransportRequestDestinationService _transportRequestDestinationService;

        /// <summary>
        /// Only LetterPageSizeEnabled is read here; it switches the page size from A4 to Letter.
        /// </summary>
        private readonly PdfSettings _pdfSettings;

        #region Ctor
        /// <summary>
        /// Stores each dependency as given, without checks; each one is first dereferenced while a
        /// PDF is being built.
        /// </summary>
        public PdfService(ILocalizationService localizationService,
            ILanguageService languageService,
            IWorkContext workContext,
            IPriceFormatter priceFormatter,
            IPictureService pictureService,
            IStoreContext storeContext,
            ISettingService settingContext,
            IWebHelper webHelper, 
            ITransportOrderVehicleService transportOrderVehicleService,
            ITransportRequestDestinationService transportRequestDestinationService,
            PdfSettings pdfSettings)
        {
            this._localizationService = localizationService;
            this._languageService = languageService;
            this._workContext = workContext;
            this._priceFormatter = priceFormatter;
            this._pictureService = pictureService;
            this._storeContext = storeContext;           
            this._settingContext = settingContext;
            this._webHelper = webHelper;
            this._transportOrderVehicleService = transportOrderVehicleService;
            this._transportRequestDestinationService = transportRequestDestinationService;
            this._pdfSettings = pdfSettings;
        }
        #endregion

        /// <summary>
        /// Builds fonts from the TimesNR.ttf file under App_Data/Pdf, mapping the path through
        /// IWebHelper on each call. GetFont takes the parameters of a font-factory style call but
        /// uses only size, style and color; the name, encoding, embedding and caching arguments do
        /// not change the result, which is always Identity-H and embedded.
        /// </summary>
        public class UnicodeFontFactory
        {
            private readonly IWebHelper _webHelper;
            public UnicodeFontFactory(IWebHelper webHelper)
            {
                _webHelper = webHelper;
            }

            public Font GetFont(string fontname, string encoding, bool embedded, float size, int style,
                BaseColor color, bool cached)
            {
                // A new BaseFont is created on every call; Identity-H lets any Unicode glyph in
                // the file be used, and true embeds the font in the PDF.
                return new Font(BaseFont.CreateFont(_webHelper.MapPath("~/App_Data/Pdf/TimesNR.ttf"), BaseFont.IDENTITY_H, true), size, style, color);
            }
        }

        #region Utilities

        /// <summary>
        /// Returns a 10-point OpenSans font, plain by default or bold and underlined when istitle
        /// is true. The BaseFont is loaded from the mapped path on every call, so each caller gets
        /// its own Font object and can restyle it without affecting the others.
        /// </summary>
        protected virtual Font GetFont(bool istitle = false)
        {
            // Path.Combine with a single argument returns it unchanged, so this is just the mapped
            // file path.
            var baseFont = BaseFont.CreateFont(Path.Combine(_webHelper.MapPath("~/App_Data/Pdf/OpenSans.ttf")), BaseFont.IDENTITY_H, true);
            
            var font = new Font(baseFont, 10, Font.NORMAL); //10 is 10Point

            if (istitle)
            {
                // Built from the same BaseFont so that only the style differs; Font.BOLD |
                // Font.UNDERLINE sets both flags.
                font = new Font(baseFont, 10, Font.BOLD | Font.UNDERLINE);
            }
            return font;
        }

        /// <summary>
        /// Maps the language's Rtl flag to a PdfPTable.RunDirection value: 2 for left-to-right and
        /// 3 for right-to-left, the values of PdfWriter.RUN_DIRECTION_LTR and RUN_DIRECTION_RTL.
        /// Every table in the generated document takes its direction from here.
        /// </summary>
        protected virtual int GetDirection(Core.Domain.Localization.Language lang)
        {
            if (!lang.Rtl)
            {
                return 2; //LRM (left to right)
            }
            return 3;//RLM (right to left)
        }

        /// <summary>
        /// Returns the alignment for the edge where reading starts, or the other edge when
        /// isOpposite is true. An LTR language gives LEFT, or RIGHT when opposite; an RTL language
        /// gives RIGHT, or LEFT when opposite.
        /// </summary>
        protected virtual int GetAlignment(Core.Domain.Localization.Language lang, bool isOpposite = false)
        {
            if (isOpposite != false)
            {
                //opposite alignment
                if (!lang.Rtl)
                {
                    //ltr
                    return Element.ALIGN_RIGHT;
                }
                return Element.ALIGN_LEFT;
            }
            if (!lang.Rtl)
            {
                //ltr
                return Element.ALIGN_LEFT;
            }
            return Element.ALIGN_RIGHT;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes a single order to a new file and returns its full physical path. The name joins
        /// the order id with a code from CommonHelper.GenerateRandomDigitCode(4), e.g.
        /// order_57_&lt;code&gt;.pdf for order 57. FileMode.Create overwrites any file that already
        /// has that name.
        /// </summary>
        public virtual string PrintTransportOrderToPdf(TransportOrder transportOrder, int languageId)
        {
            if (transportOrder == null)
                throw new ArgumentNullException("order");

            var fileName = String.Format("order_{0}_{1}.pdf", transportOrder.Id, CommonHelper.GenerateRandomDigitCode(4));
            
            // MapPath turns the app-relative folder into a physical directory; the folder must
            // already exist, because FileStream does not create directories.
            var filePath = Path.Combine(_webHelper.MapPath("~/content/files/ExportImport"), fileName);
            using (var fileStream = new FileStream(filePath, FileMode.Create))
            {
                // The order is wrapped in a one-element list so both entry points share one
                // rendering path; with one order, no page break is inserted.
                var transportOrders = new List<TransportOrder>();
                transportOrders.Add(transportOrder);
                PrintTransportOrdersToPdf(fileStream, transportOrders, languageId);
            }
            return filePath;
        }

        /// <summary>
        /// Renders every order in the list into one PDF written to stream. languageId selects the
        /// language for labels, date formats and run direction, with 0 as the default argument. The
        /// document is opened before the loop and closed once after it.
        /// </summary>
        public virtual void PrintTransportOrdersToPdf(Stream stream, IList<TransportOrder> transportOrders, int languageId = 0)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            // Both arguments are checked before the document is opened, so a null throws before
            // anything is written to the stream.
            if (transportOrders == null)
                throw new ArgumentNullException("transportOrders");

            // pageSize is also used later for the footer coordinates, so the footer follows
            // whichever page size is chosen here.
            var pageSize = PageSize.A4;

            if (_pdfSettings.LetterPageSizeEnabled)
            {
                pageSize = PageSize.Letter;
            }

            var doc = new Document(pageSize);
            // The writer must be bound to doc before Open; its DirectContent is used later to draw
            // the footer line outside the normal content flow.
            var pdfXmpWriter = PdfWriter.GetInstance(doc, stream);
            doc.Open();

            //fonts
            var titleFont52 = GetFont(false);
            // Each GetFont call returns a separate Font, so the style and color set here apply
            // only to that variable; all four stay 10-point and differ only in style and color.
            titleFont52.SetStyle(Font.BOLD);
            titleFont52.Color = BaseColor.Black;
            var font22 = GetFont(false);
            var font24Italic = GetFont(false);
            font24Italic.SetStyle(Font.ITALIC);
            var titleFont42White = GetFont(false);
            // White text is used on the colored destination cells.
            titleFont42White.Color = BaseColor.White;

            // ordCount and ordNum decide whether a page break follows an order: with 3 orders,
            // breaks follow only the first and the second.
            int ordCount = transportOrders.Count;
            int ordNum = 0;

            foreach (var transportOrder in transportOrders)
            {
                _settingContext.LoadSetting<PdfSettings>();

                // The language is resolved inside the loop, so it is looked up again for each
                // order. An id that matches no language, or matches an unpublished one, falls back
                // to the working language.
                var lang = _languageService.GetLanguageById(languageId);
                if (lang == null || !lang.Published)
                {
                    lang = _workContext.WorkingLanguage;
                }

                // logoExists is true only when the contractor company has a PictureId and that
                // picture is found; it affects only the header's column count and widths.
                bool logoExists = transportOrder.ContractorCompany.PictureId != null && _pictureService.GetPictureById(transportOrder.ContractorCompany.PictureId.Value) != null;

                //header
                var headerTable = new PdfPTable(logoExists ? 2 : 1);
                // With logoExists the header has two columns but only one cell is added;
                // CompleteRow then pads the row with a default cell, which has no border because
                // of the DefaultCell setting below.
                headerTable.RunDirection = GetDirection(lang);
                headerTable.DefaultCell.Border = Rectangle.NO_BORDER;

                //store info
                var anchor = new Anchor(_storeContext.CurrentStore.Url.Trim('/'), font22);
                // The shown text has leading and trailing slashes trimmed from the store Url,
                // while the link target keeps it unchanged. The anchor is built here but added
                // only in the footer.
                anchor.Reference = _storeContext.CurrentStore.Url;
                // Header title: the order number, followed by the request number in parentheses
                // when that is not blank, e.g. TO-10 (TR-4); a blank or whitespace request number
                // leaves TO-10 alone.
                var cell = new PdfPCell(new Phrase(!String.IsNullOrWhiteSpace(transportOrder.TransportRequest.TransportRequestNumber) 
                    ? $"{transportOrder.TransportOrderNumber} ({transportOrder.TransportRequest.TransportRequestNumber})" 
                    : transportOrder.TransportOrderNumber, titleFont52));
                // Line breaks are appended as phrases to the cell's existing phrase, stacking the
                // title and date inside one cell.
                cell.Phrase.Add(new Phrase(Environment.NewLine));
                // The localized Date label, then " - ", then the generation time as a long date
                // ("D") in the language's culture. LanguageCulture must be a culture name that
                // CultureInfo accepts, or the constructor throws.
                cell.Phrase.Add(new Phrase(String.Format(_localizationService.GetResource("PDFTransportOrder.Common.Date", lang.Id) + " - {0}", DateTime.Now.ToString("D", new CultureInfo(lang.LanguageCulture))), font22));
                // Two line breaks leave space below the date.
                cell.Phrase.Add(new Phrase(Environment.NewLine));
                cell.Phrase.Add(new Phrase(Environment.NewLine));
                // The title cell is always left-aligned, whatever the language direction.
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.Border = Rectangle.NO_BORDER;
                headerTable.AddCell(cell);
                headerTable.CompleteRow();

                // Mirrored relative widths: 70/30 for LTR and 30/70 for RTL. SetWidths needs
                // exactly one entry per column, which holds because this branch runs only for the
                // two-column table.
                if (logoExists)
                {
                    if (lang.Rtl)
                    {
                        headerTable.SetWidths(new[] { 30, 70 });
                    }
                    else
                    {
                        headerTable.SetWidths(new[] { 70, 30 });
                    }

                }
                // WidthPercentage 100 stretches a table across the full width between the page
                // margins; the later tables do the same.
                headerTable.WidthPercentage = 100f;
                doc.Add(headerTable);

                //transport order info
                var transportOrderTable = new PdfPTable(3);
                // Summary grid: three label cells followed by three value cells, so each value
                // lands under its label in a 3-column table.
                transportOrderTable.RunDirection = GetDirection(lang);
                transportOrderTable.WidthPercentage = 100f;
                // Three equal relative widths; only their ratio matters.
                transportOrderTable.SetWidths(new[] { 33, 33, 33 });

                // Labels use the bold black font, and the values below use the same font.
                var cellTitle1 = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrder.TransportOrderDate", lang.Id), titleFont52));
                cellTitle1.Border = Rectangle.NO_BORDER;
                transportOrderTable.AddCell(cellTitle1);

                var cellTitle2 = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrder.TransportOrderStatus", lang.Id), titleFont52));
                cellTitle2.Border = Rectangle.NO_BORDER;
                transportOrderTable.AddCell(cellTitle2);

                // When the current user's company is the carrier, the third column shows the
                // contractor's label and name; otherwise it shows the carrier's. A carrier user
                // therefore sees the contractor company, and anyone else sees the carrier.
                string carrierTitle = transportOrder.CarrierCompany.Id == _workContext.CurrentUser.CompanyId ? _localizationService.GetResource("PDFTransportOrder.ContractorCompany", lang.Id) : _localizationService.GetResource("PDFTransportOrder.CarrierCompany", lang.Id);
                var cellTitle4 = new PdfPCell(new Phrase(carrierTitle, titleFont52));
                cellTitle4.Border = Rectangle.NO_BORDER;
                transportOrderTable.AddCell(cellTitle4);

                // Order date as a long date in the language's culture.
                var cellInfo1 = new PdfPCell(new Phrase(transportOrder.TransportOrderDate.ToString("D", new CultureInfo(lang.LanguageCulture)), titleFont52));
                cellInfo1.Border = Rectangle.NO_BORDER;
                transportOrderTable.AddCell(cellInfo1);

                // The status shows its stored description text, not a localized resource.
                var cellInfo2 = new PdfPCell(new Phrase(transportOrder.TransportOrderStatus.TransportOrderStatusDescription, titleFont52));
                cellInfo2.Border = Rectangle.NO_BORDER;
                transportOrderTable.AddCell(cellInfo2);

                // Uses the same condition as the label above, so the label and the company name
                // always match.
                var cellInfo4 = new PdfPCell(new Phrase(transportOrder.CarrierCompany.Id == _workContext.CurrentUser.CompanyId ? transportOrder.ContractorCompany.CompanyName : transportOrder.CarrierCompany.CompanyName, titleFont52));
                cellInfo4.Border = Rectangle.NO_BORDER;
                transportOrderTable.AddCell(cellInfo4);

                doc.Add(transportOrderTable);
                // A paragraph holding one space adds vertical space between tables; later sections
                // use the same pattern.
                doc.Add(new Paragraph(" "));

                // Bidding tables appear only when the order has a TransportRequestBidding; each is
                // a 3-column label row followed by a value row.
                if (transportOrder.TransportRequestBidding != null)
                {
                    var subheadTable3 = new PdfPTable(3);
                    subheadTable3.RunDirection = GetDirection(lang);
                    subheadTable3.WidthPercentage = 100f;
                    subheadTable3.SetWidths(new[] { 33, 33, 33 });

                    // Labels for bidding type, date and total amount; the value row follows in the
                    // same order.
                    var BiddingType = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportRequest.TransportRequestBiddingType", lang.Id), titleFont52));
                    BiddingType.Border = Rectangle.NO_BORDER;
                    subheadTable3.AddCell(BiddingType);

                    var BiddingDate = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportRequest.BiddingDate", lang.Id), titleFont52));
                    BiddingDate.Border = Rectangle.NO_BORDER;
                    subheadTable3.AddCell(BiddingDate);

                    var BiddingAmount = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportRequest.TotalBiddingAmount", lang.Id), titleFont52));
                    BiddingAmount.Border = Rectangle.NO_BORDER;
                    subheadTable3.AddCell(BiddingAmount);

                    // The bidding type is localized only when TransportRequestBiddingTypeId has a
                    // value, otherwise the cell is empty; it uses the working language id rather
                    // than lang.Id.
                    var BiddingTypeValue = new PdfPCell(new Phrase(transportOrder.TransportRequestBidding.TransportRequestBiddingTypeId.HasValue ? transportOrder.TransportRequestBidding.TransportRequestBiddingType.Value.GetLocalizedEnum(_localizationService, _workContext.WorkingLanguage.Id) : "", titleFont52));
                    BiddingTypeValue.Border = Rectangle.NO_BORDER;
                    subheadTable3.AddCell(BiddingTypeValue);

                    // Bidding date as a long date in the language's culture.
                    var BiddingDateValue = new PdfPCell(new Phrase(transportOrder.TransportRequestBidding.BiddingDate.ToString("D", new CultureInfo(lang.LanguageCulture)), titleFont52));
                    BiddingDateValue.Border = Rectangle.NO_BORDER;
                    subheadTable3.AddCell(BiddingDateValue);

                    // A missing total amount shows "-", while missing accommodation and guarantee
                    // costs below show "0.00". Present values go to _priceFormatter.FormatPrice
                    // with the bidding's currency.
                    var BiddingAmountValue = new PdfPCell(new Phrase(transportOrder.TransportRequestBidding.TotalBiddingAmount.HasValue ? _priceFormatter.FormatPrice(transportOrder.TransportRequestBidding.TotalBiddingAmount.Value, true, transportOrder.TransportRequestBidding.Currency) : "-", titleFont52));
                    BiddingAmountValue.Border = Rectangle.NO_BORDER;
                    subheadTable3.AddCell(BiddingAmountValue);

                    doc.Add(subheadTable3);
                    doc.Add(new Paragraph(" "));

                    // A new table is built for the second label and value rows; the variable is
                    // reused, but the first table has already been added to the document.
                    subheadTable3 = new PdfPTable(3);
                    subheadTable3.RunDirection = GetDirection(lang);
                    subheadTable3.WidthPercentage = 100f;
                    subheadTable3.SetWidths(new[] { 33, 33, 33 });

                    // Second label row: accommodation cost, guarantee request cost and bidding
                    // note.
                    var AccommodationCost = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportRequest.AccommodationCost", lang.Id), titleFont52));
                    AccommodationCost.Border = Rectangle.NO_BORDER;
                    subheadTable3.AddCell(AccommodationCost);

                    var GuaranteeRequest = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportRequest.GuaranteeRequest", lang.Id), titleFont52));
                    GuaranteeRequest.Border = Rectangle.NO_BORDER;
                    subheadTable3.AddCell(GuaranteeRequest);

                    var Note = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportRequest.BiddingNote", lang.Id), titleFont52));
                    Note.Border = Rectangle.NO_BORDER;
                    subheadTable3.AddCell(Note);

                    var AccommodationCostValue = new PdfPCell(new Phrase(transportOrder.TransportRequestBidding.TotalAccommodationCost.HasValue ? _priceFormatter.FormatPrice(transportOrder.TransportRequestBidding.TotalAccommodationCost.Value, true, transportOrder.TransportRequestBidding.Currency) : "0.00", titleFont52));
                    AccommodationCostValue.Border = Rectangle.NO_BORDER;
                    subheadTable3.AddCell(AccommodationCostValue);

                    var GuaranteeRequestValue = new PdfPCell(new Phrase(transportOrder.TransportRequestBidding.GuaranteeRequestCost.HasValue ? _priceFormatter.FormatPrice(transportOrder.TransportRequestBidding.GuaranteeRequestCost.Value, true, transportOrder.TransportRequestBidding.Currency) : "0.00", titleFont52));
                    GuaranteeRequestValue.Border = Rectangle.NO_BORDER;
                    subheadTable3.AddCell(GuaranteeRequestValue);

                    var NoteValue = new PdfPCell(new Phrase(transportOrder.TransportRequestBidding.BiddingNote, titleFont52));
                    NoteValue.Border = Rectangle.NO_BORDER;
                    subheadTable3.AddCell(NoteValue);

                    doc.Add(subheadTable3);
                    doc.Add(new Paragraph(" "));
                }

                //transport request destinations
                var subheadTable1 = new PdfPTable(1);
                // Section heading for destinations, as a borderless single-column table.
                subheadTable1.RunDirection = GetDirection(lang);
                subheadTable1.WidthPercentage = 100f;

                var pTransportRequestDestinationTitle = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrder.TransportRequestDestination(s)", lang.Id), titleFont52));
                pTransportRequestDestinationTitle.Border = Rectangle.NO_BORDER;

                subheadTable1.AddCell(pTransportRequestDestinationTitle);
                doc.Add(subheadTable1);
                doc.Add(new Paragraph(" "));

                // Destinations are loaded by the order's TransportRequestId, so they belong to the
                // request behind the order; the loop below adds them in the order the service
                // returns them.
                var transportOrderVehiclesTitle = _transportRequestDestinationService.GetAllTransportRequestDestinations(transportOrder.TransportRequestId);

                // Destination table: 5 equal columns with a gray header row, one colored row per
                // destination and, after each destination, one full-width row per material.
                var transportOrderVehiclesTable = new PdfPTable(5);
                transportOrderVehiclesTable.RunDirection = GetDirection(lang);
                transportOrderVehiclesTable.WidthPercentage = 100f;
                transportOrderVehiclesTable.SetWidths(new[] { 20, 20, 20, 20, 20 });

                // Header labels use the plain font on a light gray fill, centered both ways;
                // header cells are fixed at 20 points high, while data rows use MinimumHeight and
                // can grow.
                var pName = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrder.DestinationName", lang.Id), font22));
                pName.VerticalAlignment = Element.ALIGN_MIDDLE;
                pName.FixedHeight = 20f;
                pName.BackgroundColor = BaseColor.LightGray;
                pName.HorizontalAlignment = Element.ALIGN_CENTER;
                transportOrderVehiclesTable.AddCell(pName);

                var pEndDateRequest = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrder.TransportRequestDestinationTypeName", lang.Id), font22));
                pEndDateRequest.BackgroundColor = BaseColor.LightGray;
                pEndDateRequest.VerticalAlignment = Element.ALIGN_MIDDLE;
                pEndDateRequest.FixedHeight = 20f;
                pEndDateRequest.HorizontalAlignment = Element.ALIGN_CENTER;
                transportOrderVehiclesTable.AddCell(pEndDateRequest);

                var CountryName = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrder.TransportDestinationCountryName", lang.Id), font22));
                CountryName.BackgroundColor = BaseColor.LightGray;
                CountryName.VerticalAlignment = Element.ALIGN_MIDDLE;
                CountryName.FixedHeight = 20f;
                CountryName.HorizontalAlignment = Element.ALIGN_CENTER;
                transportOrderVehiclesTable.AddCell(CountryName);

                var CityName = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrder.TransportDestinationCityName", lang.Id), font22));
                CityName.BackgroundColor = BaseColor.LightGray;
                CityName.VerticalAlignment = Element.ALIGN_MIDDLE;
                CityName.FixedHeight = 20f;
                CityName.HorizontalAlignment = Element.ALIGN_CENTER;
                transportOrderVehiclesTable.AddCell(CityName);

                var TransportationRouteSequence = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrder.TransportationRouteSequence", lang.Id), font22));
                TransportationRouteSequence.BackgroundColor = BaseColor.LightGray;
                TransportationRouteSequence.VerticalAlignment = Element.ALIGN_MIDDLE;
                TransportationRouteSequence.FixedHeight = 20f;
                TransportationRouteSequence.HorizontalAlignment = Element.ALIGN_CENTER;
                transportOrderVehiclesTable.AddCell(TransportationRouteSequence);

                // For each destination, all five cells share one background chosen by
                // IsLoadingDestination: one color for loading destinations and another for all
                // others.
                foreach (var item in transportOrderVehiclesTitle)
                {
                    var __TransportOrderVehicleTitleValue = new PdfPCell(new Phrase(item.TransportDestination.DestinationName, titleFont42White));
                    __TransportOrderVehicleTitleValue.BackgroundColor = item.TransportRequestDestinationType.IsLoadingDestination ? new iTextSharp.text.BaseColor(76, 175, 80) : new iTextSharp.text.BaseColor(255, 87, 34);
                    __TransportOrderVehicleTitleValue.HorizontalAlignment = Element.ALIGN_LEFT;
                    __TransportOrderVehicleTitleValue.VerticalAlignment = Element.ALIGN_MIDDLE;
                    // MinimumHeight lets a long value wrap and make the row taller, unlike the
                    // fixed-height header cells.
                    __TransportOrderVehicleTitleValue.MinimumHeight = 20f;
                    __TransportOrderVehicleTitleValue.PaddingLeft = 5;
                    __TransportOrderVehicleTitleValue.PaddingBottom = 5;
                    transportOrderVehiclesTable.AddCell(__TransportOrderVehicleTitleValue);

                    var _TransportOrderVehicleTitleValue = new PdfPCell(new Phrase(item.TransportRequestDestinationType.DestinationType, titleFont42White));
                    _TransportOrderVehicleTitleValue.BackgroundColor = item.TransportRequestDestinationType.IsLoadingDestination ? new iTextSharp.text.BaseColor(76, 175, 80) : new iTextSharp.text.BaseColor(255, 87, 34);
                    _TransportOrderVehicleTitleValue.HorizontalAlignment = Element.ALIGN_LEFT;
                    _TransportOrderVehicleTitleValue.VerticalAlignment = Element.ALIGN_MIDDLE;
                    _TransportOrderVehicleTitleValue.MinimumHeight = 20f;
                    _TransportOrderVehicleTitleValue.PaddingLeft = 5;
                    _TransportOrderVehicleTitleValue.PaddingBottom = 5;
                    transportOrderVehiclesTable.AddCell(_TransportOrderVehicleTitleValue);

                    var TransportOrderVehicleTitleValue = new PdfPCell(new Phrase(item.TransportDestination.Country.CountryName, titleFont42White));
                    TransportOrderVehicleTitleValue.BackgroundColor = item.TransportRequestDestinationType.IsLoadingDestination ? new iTextSharp.text.BaseColor(76, 175, 80) : new iTextSharp.text.BaseColor(255, 87, 34);
                    TransportOrderVehicleTitleValue.HorizontalAlignment = Element.ALIGN_LEFT;
                    TransportOrderVehicleTitleValue.VerticalAlignment = Element.ALIGN_MIDDLE;
                    TransportOrderVehicleTitleValue.MinimumHeight = 20f;
                    TransportOrderVehicleTitleValue.PaddingLeft = 5;
                    TransportOrderVehicleTitleValue.PaddingBottom = 5;
                    transportOrderVehiclesTable.AddCell(TransportOrderVehicleTitleValue);

                    var pPalletCount = new PdfPCell(new Phrase(item.TransportDestination.City.CityName, titleFont42White));
                    pPalletCount.BackgroundColor = item.TransportRequestDestinationType.IsLoadingDestination ? new iTextSharp.text.BaseColor(76, 175, 80) : new iTextSharp.text.BaseColor(255, 87, 34);
                    pPalletCount.HorizontalAlignment = Element.ALIGN_LEFT;
                    pPalletCount.VerticalAlignment = Element.ALIGN_MIDDLE;
                    pPalletCount.MinimumHeight = 20f;
                    pPalletCount.PaddingLeft = 5;
                    pPalletCount.PaddingBottom = 5;
                    transportOrderVehiclesTable.AddCell(pPalletCount);

                    var pTransportationRouteSequence = new PdfPCell(new Phrase(item.TransportationRouteSequence.ToString(), titleFont42White));
                    pTransportationRouteSequence.BackgroundColor = item.TransportRequestDestinationType.IsLoadingDestination ? new iTextSharp.text.BaseColor(76, 175, 80) : new iTextSharp.text.BaseColor(255, 87, 34);
                    pTransportationRouteSequence.HorizontalAlignment = Element.ALIGN_LEFT;
                    pTransportationRouteSequence.VerticalAlignment = Element.ALIGN_MIDDLE;
                    pTransportationRouteSequence.MinimumHeight = 20f;
                    pTransportationRouteSequence.PaddingLeft = 5;
                    pTransportationRouteSequence.PaddingBottom = 5;
                    transportOrderVehiclesTable.AddCell(pTransportationRouteSequence);
                    
                    // Materials are fetched by destination Id, with one service call per
                    // destination.
                    var _transportRequestDestinationMaterial = _transportRequestDestinationService.GetAllTransportRequestDestinationMaterials(transportRequestDestinationId: item.Id);


                    foreach (var TransportOrderVehicleMaterial in _transportRequestDestinationMaterial)
                    {
                        // Each material gets its own 3-column table (description, loading details,
                        // weight), nested in a cell that spans all 5 destination columns, so it
                        // shows as a full-width row directly under its destination.
                        var transportOrderVehicleMaterialTable = new PdfPTable(3);
                        transportOrderVehicleMaterialTable.SetWidths(new[] { 33, 33, 33 });
                        
                        transportOrderVehicleMaterialTable.WidthPercentage = 100f;
                        transportOrderVehicleMaterialTable.RunDirection = GetDirection(lang);
                        // DefaultCell settings apply only to cells the table builds itself; the
                        // cells added here set NO_BORDER on their own.
                        transportOrderVehicleMaterialTable.DefaultCell.Border = Rectangle.NO_BORDER;

                        var _TransportOrderVehicleMaterialValue = new PdfPCell();
                        // First column holds two lines: the material group description and code,
                        // then the material description and number, e.g. "Group (G1)" above "Item
                        // (M100)".
                        _TransportOrderVehicleMaterialValue = new PdfPCell(new Phrase($"{TransportOrderVehicleMaterial.Material.MaterialGroup.MaterialGroupDescription} ({TransportOrderVehicleMaterial.Material.MaterialGroup.MaterialGroupCode}) \n" + $"{TransportOrderVehicleMaterial.Material.MaterialDescription} ({TransportOrderVehicleMaterial.Material.MaterialNumber})", font22));
                        _TransportOrderVehicleMaterialValue.BackgroundColor = BaseColor.White;
                        _TransportOrderVehicleMaterialValue.VerticalAlignment = Element.ALIGN_MIDDLE;
                        _TransportOrderVehicleMaterialValue.MinimumHeight = 20f;
                        _TransportOrderVehicleMaterialValue.Border = Rectangle.NO_BORDER;
                        _TransportOrderVehicleMaterialValue.PaddingLeft = 10;
                        _TransportOrderVehicleMaterialValue.PaddingBottom = 5;
                        transportOrderVehicleMaterialTable.AddCell(_TransportOrderVehicleMaterialValue);

                        // The loading text starts with the loading type description and then
                        // appends comma-separated parts only when they are present, e.g. "Type,
                        // SubType, <pallet label>: 10".
                        string loadingTypeText = TransportOrderVehicleMaterial.LoadingType.Description;

                        if (TransportOrderVehicleMaterial.SubLoadingType != null)
                            loadingTypeText += $", {TransportOrderVehicleMaterial.SubLoadingType.Description}";

                        // Pallet count appears only when it is set and above zero; these field
                        // labels are looked up without a language id, unlike the table labels.
                        if (TransportOrderVehicleMaterial.PalletCount.HasValue && TransportOrderVehicleMaterial.PalletCount.Value > 0)
                            loadingTypeText += $", {_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.PalletCount")}: {TransportOrderVehicleMaterial.PalletCount}";

                        // Volume appears when height, width and length are all set and positive,
                        // or when height is unset and Volume is set and positive. E.g. H=2, W=1,
                        // L=3 appends it; H=null with Volume=12 appends ", <label>: 12 m³"; H=0
                        // appends nothing, because height has a value and the second branch cannot
                        // apply.
                        if ((TransportOrderVehicleMaterial.Height.HasValue && 
                            TransportOrderVehicleMaterial.Height.Value > 0 && 
                            TransportOrderVehicleMaterial.Width.HasValue && 
                            TransportOrderVehicleMaterial.Width.Value > 0 && 
                            TransportOrderVehicleMaterial.Length.HasValue && 
                            TransportOrderVehicleMaterial.Length.Value > 0) || 
                            (!TransportOrderVehicleMaterial.Height.HasValue && 
                            TransportOrderVehicleMaterial.Volume.HasValue && 
                            TransportOrderVehicleMaterial.Volume.Value > 0))
                            loadingTypeText += $", {_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Volume")}: {TransportOrderVehicleMaterial.Volume} m³";

                        // Container count is added only for LoadingTypeId 4 together with
                        // SubLoadingTypeId 14, and only when the count is positive.
                        if (TransportOrderVehicleMaterial.LoadingTypeId == 4 && 
                            TransportOrderVehicleMaterial.SubLoadingTypeId == 14 && 
                            TransportOrderVehicleMaterial.ContainerCount.HasValue && 
                            TransportOrderVehicleMaterial.ContainerCount.Value > 0)
                            loadingTypeText += $", {_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.ContainerCount")}: {TransportOrderVehicleMaterial.ContainerCount}";

                        // The variable is reassigned to a new cell for each column; each cell is
                        // added before the next one replaces it.
                        _TransportOrderVehicleMaterialValue = new PdfPCell(new Phrase(loadingTypeText, font22));
                        _TransportOrderVehicleMaterialValue.BackgroundColor = BaseColor.White;
                        _TransportOrderVehicleMaterialValue.VerticalAlignment = Element.ALIGN_MIDDLE;
                        _TransportOrderVehicleMaterialValue.MinimumHeight = 20f;
                        _TransportOrderVehicleMaterialValue.Border = Rectangle.NO_BORDER;
                        _TransportOrderVehicleMaterialValue.PaddingLeft = 10;
                        _TransportOrderVehicleMaterialValue.PaddingBottom = 5;
                        transportOrderVehicleMaterialTable.AddCell(_TransportOrderVehicleMaterialValue);

                        // Formatted in the current thread culture, since no culture is passed:
                        // "#,0.##" groups thousands and keeps up to two decimals, so 12345.678
                        // becomes 12,345.68 under an en-US style culture, and 20 stays 20.
                        _TransportOrderVehicleMaterialValue = new PdfPCell(new Phrase($"{TransportOrderVehicleMaterial.OrderWeight.ToString("#,0.##")} Ton", font22));
                        _TransportOrderVehicleMaterialValue.BackgroundColor = BaseColor.White;
                        _TransportOrderVehicleMaterialValue.VerticalAlignment = Element.ALIGN_MIDDLE;
                        _TransportOrderVehicleMaterialValue.MinimumHeight = 20f;
                        _TransportOrderVehicleMaterialValue.Border = Rectangle.NO_BORDER;
                        _TransportOrderVehicleMaterialValue.PaddingLeft = 10;
                        _TransportOrderVehicleMaterialValue.PaddingBottom = 5;
                        transportOrderVehicleMaterialTable.AddCell(_TransportOrderVehicleMaterialValue);

                        // Colspan 5 makes the nested table fill one whole row of the 5-column
                        // destination table; a change to that column count would need this to
                        // change too.
                        PdfPCell transportOrderVehicleMaterialCell = new PdfPCell();
                        transportOrderVehicleMaterialCell.Colspan = 5;
                        transportOrderVehicleMaterialCell.AddElement(transportOrderVehicleMaterialTable);

                        transportOrderVehiclesTable.AddCell(transportOrderVehicleMaterialCell);
                    }
                }

                // Destinations and their nested material rows are added as one table after the
                // loop.
                doc.Add(transportOrderVehiclesTable);
                doc.Add(new Paragraph(" "));

                // Vehicles are loaded by order id; the whole vehicle section, heading included, is
                // skipped when there are none.
                var transportOrderVehicles = _transportOrderVehicleService.GetAllTransportOrderVehicles(transportOrderId: transportOrder.Id);

                if (transportOrderVehicles.Count > 0)
                {
                    var subheadTable2 = new PdfPTable(1);
                    subheadTable2.RunDirection = GetDirection(lang);
                    subheadTable2.WidthPercentage = 100f;

                    // Six columns with relative widths 16,16,16,16,20,16 (sum 100), giving the
                    // planned loading date column a little more room.
                    var transportOrderVehicleWeight = new PdfPTable(6);
                    transportOrderVehicleWeight.SetWidths(new[] { 16, 16, 16, 16, 20, 16 });
                    transportOrderVehicleWeight.RunDirection = GetDirection(lang);
                    transportOrderVehicleWeight.WidthPercentage = 100f;

                    // The section heading is added before the vehicle table, which is added at the
                    // end of this branch.
                    var pTransportOrderVehicleTitle = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrderVehicle.TransportOrderVehicle(s)", lang.Id), titleFont52));
                    pTransportOrderVehicleTitle.Border = Rectangle.NO_BORDER;

                    subheadTable2.AddCell(pTransportOrderVehicleTitle);
                    doc.Add(subheadTable2);
                    doc.Add(new Paragraph(" "));

                    var PlateNumber = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrderVehicle.TransportVehiclePlateNumber", lang.Id), font22));
                    PlateNumber.VerticalAlignment = Element.ALIGN_MIDDLE;
                    PlateNumber.FixedHeight = 20f;
                    PlateNumber.BackgroundColor = BaseColor.LightGray;
                    PlateNumber.HorizontalAlignment = Element.ALIGN_CENTER;
                    transportOrderVehicleWeight.AddCell(PlateNumber);

                    var DriverUser = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrderVehicle.DriverUser", lang.Id), font22));
                    DriverUser.BackgroundColor = BaseColor.LightGray;
                    DriverUser.VerticalAlignment = Element.ALIGN_MIDDLE;
                    DriverUser.FixedHeight = 20f;
                    DriverUser.HorizontalAlignment = Element.ALIGN_CENTER;
                    transportOrderVehicleWeight.AddCell(DriverUser);

                    var VehicleAssignedByUser = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrderVehicle.VehicleAssignedByUser", lang.Id), font22));
                    VehicleAssignedByUser.BackgroundColor = BaseColor.LightGray;
                    VehicleAssignedByUser.VerticalAlignment = Element.ALIGN_MIDDLE;
                    VehicleAssignedByUser.FixedHeight = 20f;
                    VehicleAssignedByUser.HorizontalAlignment = Element.ALIGN_CENTER;
                    transportOrderVehicleWeight.AddCell(VehicleAssignedByUser);

                    var VehicleAssignedDate = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrderVehicle.VehicleAssignedDate", lang.Id), font22));
                    VehicleAssignedDate.BackgroundColor = BaseColor.LightGray;
                    VehicleAssignedDate.VerticalAlignment = Element.ALIGN_MIDDLE;
                    VehicleAssignedDate.FixedHeight = 20f;
                    VehicleAssignedDate.HorizontalAlignment = Element.ALIGN_CENTER;
                    transportOrderVehicleWeight.AddCell(VehicleAssignedDate);

                    var PlannedLoadingDate = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrderVehicle.PlannedLoadingDate", lang.Id), font22));
                    PlannedLoadingDate.BackgroundColor = BaseColor.LightGray;
                    PlannedLoadingDate.VerticalAlignment = Element.ALIGN_MIDDLE;
                    PlannedLoadingDate.FixedHeight = 20f;
                    PlannedLoadingDate.HorizontalAlignment = Element.ALIGN_CENTER;
                    transportOrderVehicleWeight.AddCell(PlannedLoadingDate);

                    var PlanReturnLoad = new PdfPCell(new Phrase(_localizationService.GetResource("PDFTransportOrderVehicle.PlanReturnLoad", lang.Id), font22));
                    PlanReturnLoad.BackgroundColor = BaseColor.LightGray;
                    PlanReturnLoad.VerticalAlignment = Element.ALIGN_MIDDLE;
                    PlanReturnLoad.FixedHeight = 20f;
                    PlanReturnLoad.HorizontalAlignment = Element.ALIGN_CENTER;
                    transportOrderVehicleWeight.AddCell(PlanReturnLoad);

                    foreach (var item in transportOrderVehicles)
                    {
                        // Each row lists plate, driver, assigner, assignment date, planned loading
                        // date and return-load flag, in the same order as the header cells.
                        var _PlateNumber = new PdfPCell(new Phrase(item.TransportVehicle.VehiclePlateNumber, font22));
                        _PlateNumber.HorizontalAlignment = Element.ALIGN_LEFT;
                        _PlateNumber.VerticalAlignment = Element.ALIGN_MIDDLE;
                        _PlateNumber.MinimumHeight = 20f;
                        _PlateNumber.PaddingLeft = 5;
                        _PlateNumber.PaddingBottom = 5;
                        transportOrderVehicleWeight.AddCell(_PlateNumber);

                        // Driver and assigner names come from GetFullName on each user.
                        var _DriverUser = new PdfPCell(new Phrase(item.DriverUser.GetFullName(), font22));
                        _DriverUser.HorizontalAlignment = Element.ALIGN_LEFT;
                        _DriverUser.VerticalAlignment = Element.ALIGN_MIDDLE;
                        _DriverUser.MinimumHeight = 20f;
                        _DriverUser.PaddingLeft = 5;
                        _DriverUser.PaddingBottom = 5;
                        transportOrderVehicleWeight.AddCell(_DriverUser);

                        var _VehicleAssignedByUser = new PdfPCell(new Phrase(item.VehicleAssignedByUser.GetFullName(), font22));
                        _VehicleAssignedByUser.HorizontalAlignment = Element.ALIGN_LEFT;
                        _VehicleAssignedByUser.VerticalAlignment = Element.ALIGN_MIDDLE;
                        _VehicleAssignedByUser.MinimumHeight = 20f;
                        _VehicleAssignedByUser.PaddingLeft = 5;
                        _VehicleAssignedByUser.PaddingBottom = 5;
                        transportOrderVehicleWeight.AddCell(_VehicleAssignedByUser);

                        // Custom format: "/" becomes the culture's date separator and "yyy" prints
                        // at least three year digits, so a four-digit year prints in full, e.g.
                        // 05/03/2024 14:30 in a culture that uses "/".
                        var _VehicleAssignedDate = new PdfPCell(new Phrase(item.VehicleAssignedDate.ToString("dd/MM/yyy HH:mm", new CultureInfo(lang.LanguageCulture)), font22));
                        _VehicleAssignedDate.HorizontalAlignment = Element.ALIGN_LEFT;
                        _VehicleAssignedDate.VerticalAlignment = Element.ALIGN_MIDDLE;
                        _VehicleAssignedDate.MinimumHeight = 20f;
                        _VehicleAssignedDate.PaddingLeft = 5;
                        _VehicleAssignedDate.PaddingBottom = 5;
                        transportOrderVehicleWeight.AddCell(_VehicleAssignedDate);

                        // Uses the same custom format as the assigned date.
                        var _PlannedLoadingDate = new PdfPCell(new Phrase(item.PlannedLoadingDate.ToString("dd/MM/yyy HH:mm", new CultureInfo(lang.LanguageCulture)), font22));
                        _PlannedLoadingDate.HorizontalAlignment = Element.ALIGN_LEFT;
                        _PlannedLoadingDate.VerticalAlignment = Element.ALIGN_MIDDLE;
                        _PlannedLoadingDate.MinimumHeight = 20f;
                        _PlannedLoadingDate.PaddingLeft = 5;
                        _PlannedLoadingDate.PaddingBottom = 5;
                        transportOrderVehicleWeight.AddCell(_PlannedLoadingDate);

                        // The boolean is shown as the localized Yes or No text.
                        var _PlanReturnLoad = new PdfPCell(new Phrase(item.PlanReturnLoad ? _localizationService.GetResource("Web.Common.Yes", lang.Id) : _localizationService.GetResource("Web.Common.No", lang.Id), font22));
                        _PlanReturnLoad.HorizontalAlignment = Element.ALIGN_LEFT;
                        _PlanReturnLoad.VerticalAlignment = Element.ALIGN_MIDDLE;
                        _PlanReturnLoad.MinimumHeight = 20f;
                        _PlanReturnLoad.PaddingLeft = 5;
                        _PlanReturnLoad.PaddingBottom = 5;
                        transportOrderVehicleWeight.AddCell(_PlanReturnLoad);
                    }

                    // Added only inside the non-empty branch, after all vehicle rows.
                    doc.Add(transportOrderVehicleWeight);
                }

                //footer
                int footerBottomMargin = 9;

                // The footer is drawn on DirectContent at absolute coordinates, once per order, on
                // whichever page is current after that order's content; earlier pages of a
                // multi-page order get none. GetLeft(43) and GetBottom(43) are the page edges
                // moved inward by 43 points: on A4 (595 wide) the line runs from x=43 to x=552 at
                // y=43+9=52.
                PdfContentByte footerCb = pdfXmpWriter.DirectContent;
                footerCb.MoveTo(pageSize.GetLeft(43), pageSize.GetBottom(43) + footerBottomMargin);
                footerCb.LineTo(pageSize.GetRight(43), pageSize.GetBottom(43) + footerBottomMargin);
                footerCb.Stroke();

                //footer table
                var footerTable = new PdfPTable(1);
                // WriteSelectedRows lays the table out from its total width, so SetTotalWidth sets
                // it to 500 points; WidthPercentage applies only when a table is added to the
                // document flow.
                footerTable.SetTotalWidth(new float[] { 500 });
                footerTable.WidthPercentage = 100f;
                footerTable.RunDirection = GetDirection(lang);

                //page description
                PdfPCell pageNumberCell = new PdfPCell(new Phrase());
                pageNumberCell.Border = Rectangle.NO_BORDER;
                // The footer cell shows the store link, right-aligned.
                pageNumberCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                pageNumberCell.Phrase.Add(new Phrase(anchor));
                pageNumberCell.Phrase.Add(new Phrase(Environment.NewLine));
                footerTable.AddCell(pageNumberCell);

                // Writes only row 0, the single footer row, with its top edge at the same y as the
                // line, so the link sits just below it.
                footerTable.WriteSelectedRows(0, 1,//row start (header=0, first row = 1, last row = -1), row end (0 = entire table), 
                    pageSize.GetLeft(43),//x-axis position
                    pageSize.GetBottom(43) + footerBottomMargin,//y-axis position
                    footerCb);

                // No page break follows the last order, so the document does not end with a blank
                // page.
                ordNum++;
                if (ordNum < ordCount)
                {
                    doc.NewPage();
                }
            }
            // Close finishes the PDF in the stream; with an empty list, nothing is added between
            // Open and Close.
            doc.Close();
        }

        #endregion
    }
}
