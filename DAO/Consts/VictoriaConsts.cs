/*
 * Shared constants: string exit codes, enrollment-state flags and access-type strings; the private
 * constructor blocks instantiation.
 */
namespace Consts
{
    public sealed class VictoriaConsts
    {
        private VictoriaConsts()
        {
        }

        public static readonly string EXIT_CODE_OK = "0";
        public static readonly string EXIT_CODE_DEVICE_NOT_EXISTS = "1";
        public static readonly string EXIT_CODE_COMPANY_NOT_EXISTS = "2";
        
        /// <summary>
        /// The flag means enrollment is still pending, so a completed enrollment is false.
        /// </summary>
        public static readonly bool ENROLLMENT_OK = false;
        public static readonly bool PENDING_ENROLLMENT = true;

        //Tipos de acceso en el huellero.
        public static readonly string LOGIN_ENROLLMENT = "enrolment";
        public static readonly string LOGIN_ARTIFICIAL_PUNCH = "punch";
        public static readonly string LOGIN_EXIT = "exit";

    }

}
