using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Dashboard
{
    public class DashboardPanel : BaseEntity
    {
        public string PanelTitle { get; set; } // Panel başlığı.

        public string Description { get; set; } // Tahtanın ne görmek için kullanılacağı

        public string ViewFullPath { get; set; } // Üretilen cshtml view dosyanın tam yolu

        /// <summary>
        /// Columns out of 12, so 6 fills half the row and 4 a third.
        /// </summary>
        public int Columns { get; set; } // Bootstrap 12 sütun üzerinden hesaplanmaktadır.

        public string BgClass { get; set; }

        public bool IsActive { get; set; } // Aktif olup olmadığı

        public bool IsAdminPanel { get; set; } // Admin Panelindeki tahtaları için

        public bool IsUserPanel { get; set; } // Kullanıcı arayüzündeki tahtalar için

        public DateTime CreatedOn { get; set; }

        public int CreatedByUserId { get; set; }

        public DateTime? UpdatedOn { get; set; }

        public int? LastUpdatedByUserId { get; set; }

        public bool IsNew { get; set; } // Yeni olup olmadığı

        /// <summary>
        /// Role flags choose which kinds of users see this panel.
        /// </summary>
        public bool IsForBroker { get; set; }

        public bool IsForLogisticsCarrier { get; set; }

        public bool IsForShipper { get; set; }

        public bool IsForOwnerAdmin { get; set; }

        public bool IsForOwnerEmployee { get; set; }

        public virtual User CreatedByUser { get; set; }

        public virtual User LastUpdatedByUser { get; set; }
    }
}
