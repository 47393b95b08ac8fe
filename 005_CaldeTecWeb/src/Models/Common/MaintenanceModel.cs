/*
 * Backs a maintenance form whose one section deletes exported files within an optional date range
 * and reports a count of deleted files.
 */
using System;
using System.ComponentModel.DataAnnotations;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Common
{
    public class MaintenanceModel : BaseAppModel
    {
        public MaintenanceModel()
        {
            // The nested model is created up front so the view can bind its fields without a null
            // check.
            DeleteExportedFiles = new DeleteExportedFilesModel();
        }

        public DeleteExportedFilesModel DeleteExportedFiles { get; set; }

        public class DeleteExportedFilesModel : BaseAppModel
        {
            /// <summary>
            /// Both bounds are nullable and use the DateNullable editor template, so either end can
            /// be left blank.
            /// </summary>
            [AppResourceDisplayName("Web.Maintenance.DeleteExportedFiles.StartDate")]
            [UIHint("DateNullable")]
            public DateTime? StartDate { get; set; }

            [AppResourceDisplayName("Web.Maintenance.DeleteExportedFiles.EndDate")]
            [UIHint("DateNullable")]
            public DateTime? EndDate { get; set; }

            /// <summary>
            /// Nullable so a result of zero deleted files stays distinct from no result at all.
            /// </summary>
            public int? NumberOfDeletedFiles { get; set; }
        }
    }
}
