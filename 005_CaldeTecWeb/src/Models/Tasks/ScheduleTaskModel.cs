/*
 * Holds one scheduled task as a grid row, checked by ScheduleTaskValidator when an inline edit is
 * posted.
 */
using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Tasks;

namespace CaldeTec.Web.Models.Tasks
{
    /// <summary>
    /// Row of the schedule task grid; name, interval and enabled flag are edited inline.
    /// </summary>
    [Validator(typeof(ScheduleTaskValidator))]
    public partial class ScheduleTaskModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.System.ScheduleTasks.Name")]
        public string Name { get; set; }

        /// <summary>
        /// The interval, counted in seconds; not nullable, so it reads 0 until set.
        /// </summary>
        [AppResourceDisplayName("Web.System.ScheduleTasks.Seconds")]
        public int Seconds { get; set; }

        [AppResourceDisplayName("Web.System.ScheduleTasks.Enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Both run times are nullable and stay null while no time is recorded.
        /// </summary>
        [AppResourceDisplayName("Web.System.ScheduleTasks.LastStart")]
        public DateTime? LastStart { get; set; }

        [AppResourceDisplayName("Web.System.ScheduleTasks.LastEnd")]
        public DateTime? LastEnd { get; set; }
    }
}
