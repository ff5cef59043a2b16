/*
 * Numbers the ten fingers from 1 to 10 so a finger can be stored as an int, counting from the left
 * little finger across both hands to the right little finger.
 */
namespace Consts
{
    public sealed class FingerPrintConsts
    {
        private FingerPrintConsts() { }

        /// <summary>
        /// Numbering starts at 1, not 0.
        /// </summary>
        public static readonly int LEFT_LITTLE_FINGER = 1;
        public static readonly int LEFT_RING_FINGER = 2;
        public static readonly int LEFT_MIDDLE_FINGER = 3;
        public static readonly int LEFT_INDEX_FINGER = 4;
        public static readonly int LEFT_THUMB = 5;
        public static readonly int RIGHT_THUMB = 6;
        public static readonly int RIGHT_INDEX_FINGER = 7;
        public static readonly int RIGHT_MIDDLE_FINGER = 8;
        public static readonly int RIGHT_RING_FINGER = 9;
        public static readonly int RIGHT_LITTLE_FINGER = 10;
    }
}
