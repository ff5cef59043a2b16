/*
 * Holds the text flags "true" and "false" that mark whether something is synchronized, kept as
 * strings.
 */
namespace Consts
{
    public sealed class SynchronizedConsts
    {
        private SynchronizedConsts() { }

        public static readonly string SYNCHRONIZED_TRUE = "true";
        public static readonly string SYNCHRONIZED_FALSE = "false";
    }
}
