/*
 * Lets system administrators see and edit which active user roles may use which active reports,
 * stored as pairs in the ReportRoleMapping table. The GET action gathers roles, reports and the
 * current mappings into one model for the view. The POST action reads the stored mappings once,
 * deletes the stored pairs whose checkbox was not posted, then inserts the posted pairs not yet
 * stored. Checkboxes are matched through form keys shaped allow_{roleId}_{reportId}, so both steps
 * depend on that naming.
 */
using ReportTMS.Helpers;
using ReportTMS.Models.ReportManagement;
using ReportTMS.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Localization;
using System.Data;
using Microsoft.AspNetCore.Http;

namespace ReportTMS.Controllers.ReportManagement
{
    public class ReportManagementController : BaseController
    {
        public ReportManagementController(IGlobalService globalService) : base(globalService)
        {
        }

        [Authorize(Roles = "SystemAdministrator")]
        public IActionResult Acl()
        {
            ReportRoleMappingModel model = new ReportRoleMappingModel();
            model.AvailableUserRoles = this.GetAllUserRoles();
            model.AvailableReports = this.GetAllReports();
            model.ReportUserRoleMappings = GetReportUserRoleMappings();

            return View(model);
        }

        [Authorize(Roles = "SystemAdministrator")]
        [HttpPost]
        public IActionResult Acl(IFormCollection form)
        {
            // One snapshot of the stored pairs is taken before any change and passed to both
            // steps. A stored pair can then only be deleted and a new pair only inserted, never
            // both for the same pair.
            IList<ReportUserRoleMappingRecordModel> mappings = GetReportUserRoleMappings();
            // 1. uncheck edilmiş persmissionları db'den sil
            RemoveUncheckedMappingsFromDB(form, mappings);
            // 2. checkli permissionları db'ye kaydet
            AddCheckedMappingsToDB(form, mappings);

          // After saving, the user is sent to the site root rather than back to this page.
          return Redirect("/");
        }

        private void RemoveUncheckedMappingsFromDB(IFormCollection form, IList<ReportUserRoleMappingRecordModel> reportRoleList)
        {
            foreach (ReportUserRoleMappingRecordModel reportRole in reportRoleList)
            {
                // For role 3 and report 7 the key is "allow_3_7". A missing or empty form value
                // counts as unchecked and removes the stored pair.
                string key = string.Format("allow_{0}_{1}", reportRole.UserRole_Id, reportRole.Report_Id);
                if (string.IsNullOrEmpty(form[key]))
                {
                    // uncheck edilmiş, db'den sil
                    this.DeleteReportRoleMapping(reportRole.Report_Id, reportRole.UserRole_Id);
                }
            }
        }

        private void AddCheckedMappingsToDB(IFormCollection form, IList<ReportUserRoleMappingRecordModel> reportRoleList)
        {
            foreach (var key in form.Keys)
            {
                // Any posted key starting with "allow" is treated as a checkbox. Splitting
                // "allow_3_7" on "_" gives ["allow","3","7"], so index 1 is the role and index 2
                // is the report. A key without two numeric parts throws during parsing.
                if (key.StartsWith("allow"))
                {
                    //// add - yeni eklenen, db de olmayan, check işaretlenmiş olanlar.
                    string[] values = key.Split(new string[] { "_" }, StringSplitOptions.None);

                    int userRoleId = Convert.ToInt32(values[1]);
                    int reportId = Convert.ToInt32(values[2]);

                    // Pairs already in the snapshot are skipped, so re-posting a checked box adds
                    // no duplicate row.
                    if (!reportRoleList.Any(x => x.Report_Id == reportId && x.UserRole_Id == userRoleId))
                    {
                        // yeni ekleniyor.
                        this.InsertReportRoleMapping(reportId, userRoleId);
                    }
                }
            }
        }

        /// <summary>
        /// Values go in as named parameters. The result is true only when exactly one row was
        /// inserted.
        /// </summary>
        private bool InsertReportRoleMapping(int reportId, int userRoleId)
        {
            string sql = "insert into ReportRoleMapping (Report_Id, UserRole_Id) values (@reportId, @userRoleId)";
            int effectedRowCount = DatabaseHelper.Run<int>(sql,
                new Dictionary<string, object>() { { "reportId", reportId }, { "userRoleId", userRoleId } },
                CommandType.Text, DatabaseHelper.RunTypes.NonQuery);

            return effectedRowCount == 1;
        }

        /// <summary>
        /// The result is true only when exactly one row matched. If no row matches, nothing changes
        /// and the result is false.
        /// </summary>
        private bool DeleteReportRoleMapping(int reportId, int userRoleId)
        {
            string sql = "delete from ReportRoleMapping where UserRole_Id = @userRoleId and Report_Id = @reportId";
            int effectedRowCount = DatabaseHelper.Run<int>(sql,
                new Dictionary<string, object>() { { "reportId", reportId }, { "userRoleId", userRoleId } },
                CommandType.Text, DatabaseHelper.RunTypes.NonQuery);

            return effectedRowCount == 1;
        }

        /// <summary>
        /// Every mapping row is loaded without a filter and converted into record models by column.
        /// </summary>
        private IList<ReportUserRoleMappingRecordModel> GetReportUserRoleMappings()
        {
            string sql = "select * from ReportRoleMapping";
            var result = DatabaseHelper.Run<DataTable>(sql, null, CommandType.Text, DatabaseHelper.RunTypes.Reader);
            var list = Helpers.Converters.ConvertDataTable<ReportUserRoleMappingRecordModel>(result);

            return list;
        }

        /// <summary>
        /// Only reports with Active = 1 are offered in the view.
        /// </summary>
        private IList<ReportRecordModel> GetAllReports()
        {
            string sql = "select * from Report where Active = 1";
            var result = DatabaseHelper.Run<DataTable>(sql, null, CommandType.Text, DatabaseHelper.RunTypes.Reader);
            var list = Helpers.Converters.ConvertDataTable<ReportRecordModel>(result);

            return list;
        }

        /// <summary>
        /// Only roles with Active = 1 are offered in the view.
        /// </summary>
        private IList<UserRoleRecordModel> GetAllUserRoles()
        {
            string sql = "select * from UserRole where Active = 1";
            var result = DatabaseHelper.Run<DataTable>(sql, null, CommandType.Text, DatabaseHelper.RunTypes.Reader);
            var list = Helpers.Converters.ConvertDataTable<UserRoleRecordModel>(result);

            return list;
        }
    }
}
