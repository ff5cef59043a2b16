using System;
using System.Collections.Generic;
using System.Linq;

namespace DTO
{
    /// <summary>
    /// Employee record. Both Equals overloads defer to isNotDifferent to decide whether a local and
    /// a remote copy still agree.
    /// </summary>
    public class User : AbstractCommonDTO
    {

        public virtual string FullName { get; set; }
        public virtual string Rut { get; set; }
        public virtual string Code { get; set; }
        public virtual string Enrolled { get; set; }
        public virtual string password { get; set; }
        public virtual string gruposSupervisados { get; set; }
        public virtual bool canMarkNoSchedule { get; set; }
        public virtual bool canMarkOtherGroup { get; set; }
        public virtual bool canMakeArtificialPunch { get; set; }
        public virtual bool turnBasedBlock { get; set; }
        public virtual string tipoUsuario { get; set; }
        public virtual int empresaBase { get; set; }
        public virtual DateTime LastAttendanceDate { get; set; }
        public virtual Group Group { get; set; }
        public virtual ICollection<FingerPrint> FingerPrints { get; set; }
        public virtual ICollection<Attendance> Attendances { get; set; }
        public virtual int RAZON_SOCIAL { get; set; }
        public virtual RazonSocial RazonSocial { get; set; }


        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            User u = obj as User;

            if (u == null)
                return false;

            return isNotDifferent(u);
        }

        public bool Equals(User u)
        {

            if (u == null)
                return false;

            return isNotDifferent(u);
        }

        /// <summary>
        /// Every field hashed here must be non-null, or this throws NullReferenceException.
        /// </summary>
        public override int GetHashCode()
        {
            //Get hash code for the FullName property.
            int hashFullName = this.FullName.GetHashCode();
            //Get hash code for the Rut property.
            int hashRut = this.Rut.GetHashCode();

            int hashCode = this.Code.GetHashCode();
            int hashEnrolled = this.Enrolled.GetHashCode();
            // Equals matches groups on Code only and looks into the prints, not at the
            // collections themselves, so neither the group's Name nor the collections are hashed.
            int hashGroup = this.Group.Code.GetHashCode();
            //Calculate the hash code for the user.
            return hashFullName ^ hashRut ^ hashCode ^ hashEnrolled ^ hashGroup;
        }



        /// <summary>
        /// Fields are checked in order, and the first mismatch returns false. FullName, Rut, Code
        /// and password must be non-null on this instance.
        /// </summary>
        private bool isNotDifferent(User u)
        {
            if (!this.FullName.Equals(u.FullName))
                return false;
            if (!this.Rut.Equals(u.Rut))
                return false;
            if (!this.Code.Equals(u.Code))
                return false;
            if (!this.canMarkNoSchedule.Equals(u.canMarkNoSchedule))
                return false;
            if (!this.canMarkOtherGroup.Equals(u.canMarkOtherGroup))
                return false;
            if (!this.canMakeArtificialPunch.Equals(u.canMakeArtificialPunch))
                return false;
            if (!this.turnBasedBlock.Equals(u.turnBasedBlock))
                return false;
            if (!this.password.Equals(u.password))
                return false;
            // Groups are matched on Code only, unlike Group.Equals, which also compares Name; two
            // null groups count as equal.
            if (this.Group == null && u.Group != null)
                return false;
            if (this.Group != null && u.Group == null)
                return false;
            if (this.Group != null && u.Group != null && !this.Group.Code.Equals(u.Group.Code))
                return false;


            // If either side has a null Enrolled, fingerprints are not compared at all.
            if (this.Enrolled != null && u.Enrolled != null)
            {


                // When this side is enrolled and the other is not, both checks below return false,
                // so the records always differ, whatever the synchronized count.
                int synchronizedFps = 0;
                //caso que sea eliminado en el COne pero no de manera local

                if (this.Enrolled.Equals(Consts.UserConsts.ENROLLED) && u.Enrolled.Equals(Consts.UserConsts.NOT_ENROLLED))
                {

                    if (this.FingerPrints != null)
                    {
                        synchronizedFps = this.FingerPrints.Count(x => x.Synchronized.Equals(Consts.SynchronizedConsts.SYNCHRONIZED_TRUE));

                    }


                    //caso en el que en el cone eliminaron las huellas del usuario y no de manera local
                    if (synchronizedFps > 0)
                        return false;

                    //caso en el que no hay huellas en todo el backend so ni remoto ni local
                    if (synchronizedFps <= 0)
                        return false;

                }

                //caso en el que fue eliminado localmente al usuario y no fue sincronizado con el cone
                if (this.Enrolled.Equals(Consts.UserConsts.NOT_ENROLLED) && u.Enrolled.Equals(Consts.UserConsts.ENROLLED))
                    return false;

                // Both enrolled: every local template needs a byte-identical remote one. Extra
                // remote templates are not checked. Both FingerPrints collections must be
                // non-null.
                if (this.Enrolled.Equals(Consts.UserConsts.ENROLLED) && u.Enrolled.Equals(Consts.UserConsts.ENROLLED))
                {

                    // No local templates while both sides claim enrolment counts as a difference.
                    if (this.FingerPrints.Count == 0)
                        return false;

                    if (this.FingerPrints.Count > 0)
                    {

                        foreach (FingerPrint fp in this.FingerPrints)
                        {

                            //comparar que existe una copia idéntica en el objeto que me lo envía
                            List<DTO.FingerPrint> fpsRemote = u.FingerPrints.ToList();
                            bool remoteFingerFound = false;
                            // Scans all remote templates; two null MinutiaeData arrays also count
                            // as a match.
                            foreach (FingerPrint fp2 in fpsRemote)
                            {
                                if (this.BinaryAreEqual(fp.MinutiaeData, fp2.MinutiaeData))
                                    remoteFingerFound = true;
                            }

                            if (!remoteFingerFound)
                                return false;


                        }

                    }
                }


            }
            return true;
        }



        /// <summary>
        /// Two nulls are equal and a single null is not. A length mismatch fails before any byte is
        /// read, so {1,2} against {1,2,0} fails on length.
        /// </summary>
        public bool BinaryAreEqual(byte[] a1, byte[] b1)
        {
            if (a1 == null && b1 == null)
                return true;

            if (a1 == null && b1 != null)
                return false;

            if (b1 == null && a1 != null)
                return false;

            if (a1.Length != b1.Length)
                return false;

            for (int i = 0; i < a1.Length; i++)
            {
                if (a1[i] != b1[i])
                    return false;
            }

            return true;
        }
    }
}
