-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). The topic template and the e-mail templates the workflow messages use.
INSERT INTO TopicTemplate (Id, Name, ViewPath) VALUES (1, 'Simple topic template', 'TopicDetails');
GO
INSERT INTO MessageTemplate (Name, BccEmailAddresses, Subject, Body, IsActive, EmailAccountId) VALUES
('Accounting.CreditsPurchased', NULL, '%Store.Name%: Kredi satın alındı', '<p>%AccountingInvoice.User% %AccountingInvoice.MembershipPackageName% paketiyle %AccountingInvoice.CreditsCount% kredi satın aldı (%AccountingInvoice.Price%).</p>', 1, 1),
('Company.Approved', NULL, '%Store.Name%: Firmanız onaylandı', '<p>%Company.Name% firması onaylandı.</p>', 1, 1),
('Company.Invite.Existing', NULL, '%Store.Name%: Davet', '<p>%Company.Name% sizi davet ediyor: %Company.InviteURL%</p>', 1, 1),
('Company.Invite.New', NULL, '%Store.Name%: Davet', '<p>%Company.Name% sizi davet ediyor: %Company.InviteURL%</p>', 1, 1),
('Company.New.Registration', NULL, '%Store.Name%: Yeni firma kaydı', '<p>Yeni firma: %Company.Name% (%Company.TaxNumber%), %User.FullName% %User.Email%</p>', 1, 1),
('Company.Rejected', NULL, '%Store.Name%: Firmanız reddedildi', '<p>%Company.Name%: %Company.RejectMessage%</p>', 1, 1),
('Company.Upload.Approved', NULL, '%Store.Name%: Belge onaylandı', '<p>%TransportationLicense.Info% onaylandı.</p>', 1, 1),
('Company.Upload.Rejected', NULL, '%Store.Name%: Belge reddedildi', '<p>%TransportationLicense.Info%: %TransportationLicense.RejectMessage%</p>', 1, 1),
('Company.WelcomeMessage', NULL, '%Store.Name%: Hoş geldiniz', '<p>%User.FullName%, firmanız %Store.Name% sistemine kaydedildi. E-posta: %User.Email%, şifre: %User.RawPassword%</p>', 1, 1),
('TransportOrder.Cancel.Info', NULL, '%Store.Name%: Taşıma emri iptal edildi', '<p>%TransportOrder.TransportOrderNumber% numaralı taşıma emri iptal edildi.</p>', 1, 1),
('TransportOrder.New', NULL, '%Store.Name%: Yeni taşıma emri', '<p>%TransportOrder.TransportOrderNumber% numaralı taşıma emri açıldı (%TransportOrder.TransportOrderDate%).</p>', 1, 1),
('TransportOrders.Attachment.Approved', NULL, '%Store.Name%: Evrak onaylandı', '<p>%TransportOrder.TransportOrderNumber%: %TransportOrder.Attachments.Type% onaylandı.</p>', 1, 1),
('TransportOrders.Attachment.Rejected', NULL, '%Store.Name%: Evrak reddedildi', '<p>%TransportOrder.TransportOrderNumber%: %TransportOrder.Attachments.Type% reddedildi: %TransportOrder.Attachments.RejectMessage%</p>', 1, 1),
('TransportOrders.NotEnoughCredits', NULL, '%Store.Name%: Yetersiz kredi', '<p>Taşıma emri için krediniz yetersiz.</p>', 1, 1),
('TransportOrders.NotEnoughCredits.Any', NULL, '%Store.Name%: Yetersiz kredi', '<p>Taşıma emirleri için krediniz yetersiz.</p>', 1, 1),
('TransportRequest.Cancel', NULL, '%Store.Name%: Talep iptal edildi', '<p>%TransportRequest.TransportRequestNumber% numaralı talep iptal edildi.</p>', 1, 1),
('TransportRequest.Cancel.Info', NULL, '%Store.Name%: Talep iptal edildi', '<p>%TransportRequest.TransportRequestNumber% numaralı talep iptal edildi.</p>', 1, 1),
('TransportRequest.New', NULL, '%Store.Name%: Yeni taşıma talebi', '<p>%TransportRequest.OwnerCompany%: %TransportRequest.TransportRequestNumber% %TransportRequest.DetailURL%</p>', 1, 1),
('TransportRequestBidding.Denied', NULL, '%Store.Name%: Teklifiniz reddedildi', '<p>%TransportRequestBidding.TransportRequestNumber% numaralı talebe verdiğiniz teklif reddedildi.</p>', 1, 1),
('TransportRequestWatchList.Match', NULL, '%Store.Name%: İzleme listenize uyan talep', '<p>%TransportRequest.TransportRequestNumber%: %TransportRequestWatchList.LoadingCity% %TransportRequest.DetailURL%</p>', 1, 1),
('TransportRequests.NotEnoughCredits.Any', NULL, '%Store.Name%: Yetersiz kredi', '<p>Taşıma talepleri için krediniz yetersiz.</p>', 1, 1),
('User.EmailActivationMessage', NULL, '%Store.Name%: Hesabınızı etkinleştirin', '<p>%User.FullName%, hesabınızı etkinleştirmek için: %User.AccountActivationURL%</p>', 1, 1),
('User.EmailValidationMessage', NULL, '%Store.Name%: E-posta adresinizi doğrulayın', '<p>%User.FullName%, doğrulamak için: %User.AccountActivationURL%</p>', 1, 1),
('User.FeedBackMessage', NULL, '%Store.Name%: Geri bildirim', '<p>%User.FullName% (%User.Email%): %User.Message%</p>', 1, 1),
('User.NewPM', NULL, '%Store.Name%: Yeni mesajınız var', '<p>%User.FullName%, %Store.Name% üzerinde yeni bir mesajınız var.</p>', 1, 1),
('User.PasswordRecovery', NULL, '%Store.Name%: Şifre yenileme', '<p>%User.FullName%, şifrenizi yenilemek için: %User.PasswordRecoveryURL%</p>', 1, 1),
('User.WelcomeMessage', NULL, '%Store.Name%: Hoş geldiniz', '<p>%User.FullName%, %Store.Name% sistemine hoş geldiniz. E-posta: %User.Email%, şifre: %User.RawPassword%</p>', 1, 1);
