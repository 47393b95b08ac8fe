using System;

namespace CaldeTec.Core.Domain.Tasks
{
    /// <summary>
    /// Background task run every Seconds by the task manager; Type is the task class's type name.
    /// </summary>
    public class ScheduleTask : BaseEntity
    {
        public string Name { get; set; }
        public int Seconds { get; set; }
        public string Type { get; set; }
        public bool Enabled { get; set; }
        public DateTime? LastStart { get; set; }
        public DateTime? LastEnd { get; set; }
    }
}
