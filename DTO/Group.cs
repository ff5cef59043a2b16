using System;

namespace DTO
{
   public class Group: AbstractCommonDTO
    {
        public virtual String Name { get; set; }
        public virtual String Code { get; set; }
        public virtual String Local { get; set; }

        /// <summary>
        /// Two groups match on Code and Name; Id and Local are ignored.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            Group g = obj as Group;

            if (g == null)
                return false;

            return this.Code == g.Code && this.Name == g.Name;
        }

        public bool Equals(Group g)
        {
            if (g == null)
                return false;

            return this.Code == g.Code && this.Name == g.Name;
        }

        /// <summary>
        /// Uses the same two fields as Equals; Name and Code must both be non-null here or this
        /// throws.
        /// </summary>
        public override int GetHashCode()
        {
            //Get hash code for the Name property.
            int hashName =  this.Name.GetHashCode();
            //Get hash code for the Code property.
            int hashCode =  this.Code.GetHashCode();
            //Calculate the hash code for the group.
            return hashName ^ hashCode;
        }
    }
}
