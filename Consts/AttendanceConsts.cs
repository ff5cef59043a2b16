/*
 * Holds fixed text labels for attendance records: the direction of a mark, each with a lowercase
 * alias, how the mark was captured, and its review status.
 */
namespace Consts
{
    public sealed class AttendanceConsts
    {
        /// <summary>
        /// A private constructor keeps the class from being instantiated, so callers use the static
        /// fields.
        /// </summary>
        private AttendanceConsts() { }

        public static readonly string ATTENDANCE_ENTER = "Ingreso";
        public static readonly string ATTENDANCE_ENTER_ALIAS = "entrada";
        public static readonly string ATTENDANCE_EXIT = "Salida";
        public static readonly string ATTENDANCE_EXIT_ALIAS = "salida";
        public static readonly string ATTENDANCE_MODE_MANUAL = "HuelManual";
        public static readonly string ATTENDANCE_MODE_DEVICE = "Huellero";
        public static readonly string ATTENDANCE_STATUS_NOT_APPLICABLE = "No Aplica";
        public static readonly string ATTENDANCE_STATUS_REJECTED = "Rechazado";
        public static readonly string ATTENDANCE_STATUS_ACEPTED = "Aceptado";
    }
}
