namespace Consts
{
    /// <summary>
    /// Local flags are stored as lowercase text, not booleans.
    /// </summary>
    public sealed class GroupConsts
    {
        /// <summary>
        /// Private constructor prevents instances; only the static fields are used.
        /// </summary>
        private GroupConsts() { }

        // True when the group is local.
        public static readonly string LOCAL_TRUE = "true";
        // False when the group is not local.
        public static readonly string LOCAL_FALSE = "false";
    }
}
