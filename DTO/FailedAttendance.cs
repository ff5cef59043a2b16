/*
 * Holds a failed registration with its time, user, group, RazonSocial and HoraConfiable flag, but
 * no type, mode or status.
 */
using System;

namespace DTO
{
    public class FailedAttendance : AbstractCommonDTO
    {
        public virtual DateTime RegisterDate { get; set; }
        public virtual User User { get; set; }
        public virtual Group Group { get; set; }
        public virtual RazonSocial RazonSocial { get; set; }
        public virtual bool HoraConfiable { get; set; }
    }
}
