/*
 * Holds a supervisor's groups, password, Rut and punch permission, with a field-by-field equality
 * check.
 */
using System;

namespace DTO
{
    public class Supervisor : AbstractCommonDTO
    {
        public virtual string groups { get; set; }
        public virtual string password {get; set;}
        public virtual string Rut { get; set; }
        public virtual bool canMakeArtificialPunch { get; set; }

        /// <summary>
        /// Returns false for a null argument or at the first field that differs. Groups, password
        /// and Rut are compared by calling Equals on this instance, so they must be non-null here.
        /// </summary>
        public bool Equals(Supervisor u)
        {

            if (u == null)
                return false;

            if (!this.groups.Equals(u.groups))
                return false;

            if (!this.password.Equals(u.password))
                return false;

            if (!this.Rut.Equals(u.Rut))
                return false;

            if (!this.canMakeArtificialPunch.Equals(u.canMakeArtificialPunch))
                return false;

            return true;
        }

    }
}
