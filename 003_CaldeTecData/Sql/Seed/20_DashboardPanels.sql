-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). One dashboard panel for each family of the controllers' dashboard
-- actions, drawn by the views of Views/DashboardPanel/Panels, and the texts of those views. The grids behind
-- Manage* permissions and the platform-wide charts are admin panels; DashboardPanelSelectionList shows a
-- system administrator the admin panels that carry his company's category flag, and the owner company
-- CALDETEC is a shipper (IsForShipper). The return-load plans are the company's own as carrier: a user panel
-- for logistics carriers.
INSERT INTO DashboardPanel (PanelTitle, Description, ViewFullPath, Columns, BgClass, IsActive, IsAdminPanel, IsUserPanel, CreatedOn, CreatedByUserId, IsNew, IsForBroker, IsForLogisticsCarrier, IsForShipper, IsForOwnerAdmin, IsForOwnerEmployee) VALUES
('Taşıma Emirleri', 'Son emirler ve günlük emir sayıları', '~/Views/DashboardPanel/Panels/TransportOrders.cshtml', 12, NULL, 1, 1, 0, NOW(), 1, 1, 0, 0, 1, 1, 0),
('Araç Atamaları', 'Yoldaki emirlerin araçları ve günlük araç atamaları', '~/Views/DashboardPanel/Panels/TransportOrderVehicles.cshtml', 6, NULL, 1, 1, 0, NOW(), 1, 1, 0, 1, 1, 1, 0),
('Dönüş Yükleri', 'Dönüş yükü planlanan araçlar, varış noktasına göre', '~/Views/DashboardPanel/Panels/ReturnLoads.cshtml', 6, NULL, 1, 0, 1, NOW(), 1, 1, 0, 1, 0, 0, 0),
('Taşıma Talepleri', 'Talepler, araç durumları ve davetler', '~/Views/DashboardPanel/Panels/TransportRequests.cshtml', 6, NULL, 1, 1, 0, NOW(), 1, 1, 0, 0, 1, 1, 0),
('İhale Teklifleri', 'Verilen ve alınan teklifler', '~/Views/DashboardPanel/Panels/TransportRequestBiddings.cshtml', 6, NULL, 1, 1, 0, NOW(), 1, 1, 0, 0, 1, 1, 0),
('Firmalar', 'Kategorilere göre firmalar', '~/Views/DashboardPanel/Panels/Companies.cshtml', 6, NULL, 1, 1, 0, NOW(), 1, 1, 0, 0, 1, 1, 0),
('Krediler', 'Satılan ve harcanan krediler, kredi gelirleri', '~/Views/DashboardPanel/Panels/Credits.cshtml', 6, NULL, 1, 1, 0, NOW(), 1, 1, 0, 0, 1, 1, 0),
('Faturalar', 'Durumlarına göre fatura tutarları', '~/Views/DashboardPanel/Panels/Invoices.cshtml', 6, NULL, 1, 1, 0, NOW(), 1, 1, 0, 0, 1, 1, 0);
GO
INSERT INTO LocaleStringResource (LanguageId, ResourceName, ResourceValue) VALUES
(1, 'Web.Dashboard.TransportOrders.List', 'Firmanın son emirleri'), (2, 'Web.Dashboard.TransportOrders.List', 'The company''s latest orders'),
(1, 'Web.Dashboard.TransportOrders.ThisWeek', 'Bu hafta günlere göre emirler'), (2, 'Web.Dashboard.TransportOrders.ThisWeek', 'Orders by day this week'),
(1, 'Web.Dashboard.TransportOrders.LastDays', 'Son sekiz gün (total: bugün)'), (2, 'Web.Dashboard.TransportOrders.LastDays', 'The last eight days (total: today)'),
(1, 'Web.Dashboard.TransportOrders.Completed', 'Tamamlanan emirler'), (2, 'Web.Dashboard.TransportOrders.Completed', 'Completed orders'),
(1, 'Web.Dashboard.TransportOrders.VehicleAssigned', 'Araç atanan emirler'), (2, 'Web.Dashboard.TransportOrders.VehicleAssigned', 'Orders with a vehicle assigned'),
(1, 'Web.Dashboard.TransportOrders.MyList', 'Tüm son emirler'), (2, 'Web.Dashboard.TransportOrders.MyList', 'All latest orders'),
(1, 'Web.Dashboard.TransportOrders.MyListThisWeek', 'Bu hafta tüm emirler'), (2, 'Web.Dashboard.TransportOrders.MyListThisWeek', 'All orders this week'),
(1, 'Web.Dashboard.TransportOrders.MyListLastDays', 'Son sekiz gün tüm emirler (total: bugün)'), (2, 'Web.Dashboard.TransportOrders.MyListLastDays', 'All orders of the last eight days (total: today)'),
(1, 'Web.Dashboard.TransportOrderVehicles.List', 'Yoldaki emirlerin araçları'), (2, 'Web.Dashboard.TransportOrderVehicles.List', 'Vehicles of orders under way'),
(1, 'Web.Dashboard.TransportOrderVehicles.InProgress', 'Bu hafta günlere göre araç atamaları'), (2, 'Web.Dashboard.TransportOrderVehicles.InProgress', 'Vehicle assignments by day this week'),
(1, 'Web.Dashboard.TransportOrderVehicles.Weekly', 'Taşıyıcı olarak araç atamaları, bu hafta'), (2, 'Web.Dashboard.TransportOrderVehicles.Weekly', 'Vehicle assignments as carrier, this week'),
(1, 'Web.Dashboard.TransportOrderVehicles.Monthly', 'Taşıyıcı olarak araç atamaları, son 13 ay'), (2, 'Web.Dashboard.TransportOrderVehicles.Monthly', 'Vehicle assignments as carrier, the last 13 months'),
(1, 'Web.Dashboard.ReturnLoads.ByDestination', 'İlçe/il bazında dönüş yükü planları'), (2, 'Web.Dashboard.ReturnLoads.ByDestination', 'Return-load plans by town/city'),
(1, 'Web.Dashboard.ReturnLoads.Count', 'Dönüş yükü planları'), (2, 'Web.Dashboard.ReturnLoads.Count', 'Return-load plans'),
(1, 'Web.Dashboard.TransportRequests.Vehicles', 'Emirler ve araç atamaları'), (2, 'Web.Dashboard.TransportRequests.Vehicles', 'Orders and vehicle assignments'),
(1, 'Web.Dashboard.TransportRequests.Vehicles.Labels', 'Tüm emirler|Araç atanan|Araç atanmayan'), (2, 'Web.Dashboard.TransportRequests.Vehicles.Labels', 'All orders|With a vehicle|Without a vehicle'),
(1, 'Web.Dashboard.TransportRequests.Invites', 'Firmaya gelen davetler, son sekiz gün'), (2, 'Web.Dashboard.TransportRequests.Invites', 'Invites to the company, the last eight days'),
(1, 'Web.Dashboard.TransportRequests.Public', 'Açık talepler'), (2, 'Web.Dashboard.TransportRequests.Public', 'Public requests'),
(1, 'Web.Dashboard.TransportRequests.MyPublished', 'Firmanın yayındaki talepleri'), (2, 'Web.Dashboard.TransportRequests.MyPublished', 'The company''s published requests'),
(1, 'Web.Dashboard.TransportRequestBiddings.Given', 'Firmanın verdiği teklifler, son sekiz gün'), (2, 'Web.Dashboard.TransportRequestBiddings.Given', 'Biddings the company gave, the last eight days'),
(1, 'Web.Dashboard.TransportRequestBiddings.Received', 'Firmanın taleplerine gelen teklifler, son sekiz gün'), (2, 'Web.Dashboard.TransportRequestBiddings.Received', 'Biddings on the company''s requests, the last eight days'),
(1, 'Web.Dashboard.Companies.ByCategory', 'Kategorilere göre firmalar'), (2, 'Web.Dashboard.Companies.ByCategory', 'Companies by category'),
(1, 'Web.Dashboard.Companies.Pending', 'Onay bekleyen firmalar'), (2, 'Web.Dashboard.Companies.Pending', 'Companies pending approval'),
(1, 'Web.Dashboard.Credits.Transactions.Weekly', 'Satılan ve harcanan krediler, bu hafta'), (2, 'Web.Dashboard.Credits.Transactions.Weekly', 'Credits bought and spent, this week'),
(1, 'Web.Dashboard.Credits.Transactions.Monthly', 'Satılan ve harcanan krediler, son 13 ay'), (2, 'Web.Dashboard.Credits.Transactions.Monthly', 'Credits bought and spent, the last 13 months'),
(1, 'Web.Dashboard.Credits.Revenue.Weekly', 'Kredi gelirleri, bu hafta'), (2, 'Web.Dashboard.Credits.Revenue.Weekly', 'Credit revenue, this week'),
(1, 'Web.Dashboard.Credits.Revenue.Monthly', 'Kredi gelirleri, son 13 ay'), (2, 'Web.Dashboard.Credits.Revenue.Monthly', 'Credit revenue, the last 13 months'),
(1, 'Web.Dashboard.Invoices.Weekly', 'Durumlarına göre fatura tutarları, bu hafta'), (2, 'Web.Dashboard.Invoices.Weekly', 'Invoice amounts by status, this week'),
(1, 'Web.Dashboard.Invoices.Monthly', 'Durumlarına göre fatura tutarları, son 13 ay'), (2, 'Web.Dashboard.Invoices.Monthly', 'Invoice amounts by status, the last 13 months');
GO
