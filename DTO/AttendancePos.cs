/*
 * Holds an attendance registration like Attendance, but without a RazonSocial. It adds the
 * Consultada and Salvada flags, a rut string and the same type-derived alias.
 */
using Consts;
using System;

namespace DTO
{
    public class AttendancePos : AbstractCommonDTO
    {
        public virtual DateTime RegisterDate { get; set; }
        public virtual string AttendanceType { get; set; }
        public string AttendanceTypeAlias
        {
            // Same mapping as Attendance: each of the two known type constants returns its alias
            // and anything else returns an empty string. A null AttendanceType fails, because
            // Equals is called on it.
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
        public virtual bool HoraConfiable { get; set; }
        public virtual bool Consultada { get; set; }
        public virtual bool Salvada { get; set; }
        public virtual string rut { get; set; }
    }
}
