using System;

namespace IBusiness
{
    /// <summary>
    /// Sync jobs between the terminal's local store and the central server.
    /// </summary>
    public interface IVictoriaBusiness
    {
        Boolean SynchronizeUsersAndGroups(string id);
        Boolean SynchronizeFingerPrint(int width, int height);
        bool SynchronizeAttendance();
        bool SynchronizeFailedPunches();
        void StopSynchronize();
        void SynchronizeUserFingerprint(string rut, string id);
        DateTime SynchronizeDateTime(string DeviceId);
        int? umbralDobleMarca(string codigoHuellero);
    }
}
