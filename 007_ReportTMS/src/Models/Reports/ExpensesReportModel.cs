/*
 * Pairs the expense filters with the list of expense rows.
 */
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class ExpensesReportModel
    {
        public ExpensesFilterModel Filters { get; set; }
        public List<ExpensesListModel> Records { get; set; }
    }
}
