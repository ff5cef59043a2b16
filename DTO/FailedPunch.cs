/*
 * Describes a failed punch with plain ids, a group name, a device id and error text rather than
 * object references.
 */
using System;

namespace DTO
{
    public class FailedPunch : AbstractCommonDTO
    {
        public int user_id { get; set; }
        public DateTime punch_date { get; set; }
        public string error { get; set; }
        public int group_id { get; set; }
        public string group_name { get; set; }
        public string device_id { get; set; }
    }
}
