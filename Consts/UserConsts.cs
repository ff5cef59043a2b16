namespace Consts
{
    /// <summary>
    /// Enrolment state is kept as text; comparisons depend on this exact spelling.
    /// </summary>
    public sealed class UserConsts
    {
        private UserConsts() { }

        // User has been enrolled at least one fingerprint.
        public static readonly string ENROLLED = "enrolado";
        // User hasn't been enrolled any fingerprint.
        public static readonly string NOT_ENROLLED = "no enrolado";
    }
}
