/*
 * Stores a User's fingerprint as minutiae and image bytes with their size, and User equality
 * compares MinutiaeData byte by byte.
 */
using System;

namespace DTO
{
   public class FingerPrint : AbstractCommonDTO
    {
        public virtual Byte[] MinutiaeData { get; set; }
        public virtual Byte[] ImageView { get; set; }
        public virtual User User { get; set; }
        public virtual string FingerPrintType { get; set; }
        public virtual string Synchronized { get; set; }
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
}
