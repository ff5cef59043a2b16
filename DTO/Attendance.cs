/*
 * Holds one attendance registration with its time, type, mode, status, user, group and
 * RazonSocial, plus a read-only alias derived from the type.
 */
using Consts;
using System;

namespace DTO
{
    public class Attendance : AbstractCommonDTO
    {
        public virtual DateTime RegisterDate { get; set; }
        public virtual string AttendanceType { get; set; }
        public string AttendanceTypeAlias { 
            // The alias is computed on each read. AttendanceType must not be null, because Equals
            // is called on it, and any value other than the two constants yields an empty string.
            get 
            {
                if (AttendanceType.Equals(AttendanceConsts.ATTENDANCE_ENTER)) { return AttendanceConsts.ATTENDANCE_ENTER_ALIAS; }
                if (AttendanceType.Equals(AttendanceConsts.ATTENDANCE_EXIT)) { return AttendanceConsts.ATTENDANCE_EXIT_ALIAS; }
                return "";
            }
        }
        public virtual string AttendanceMode { get; set; }
        public virtual string AttendanceStatus { get; set; }
        public virtual User User { get; set; }
        public virtual Group Group { get; set; }
        public virtual RazonSocial RazonSocial { get; set; }
        public virtual bool HoraConfiable { get; set; }
    }
}
