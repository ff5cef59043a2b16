/*
 * Declares pulling all data for an id, with a flag for templates and a list of user ids, and
 * pushing enrolments with the image size, punches and failed punches, each push giving a bool. It
 * also declares fetching schedules, one user's prints, the time and the double-punch threshold,
 * and two settable properties, deviceId and ConfiguracionBusiness.
 */
using System;
using System.Collections.Generic;
using DTO;
using IBusiness;

namespace IDAO.Service
{
    /// <summary>
    /// Calls to the central server.
    /// </summary>
    public interface IVictoriaDAO
    {
        string deviceId { get; set; }
        IConfiguracionBusiness ConfiguracionBusiness { get; set; }
        DataList GetAllData(string id, Boolean fingerprints, List<int> idUsers);
        bool SaveEnrollment(FingerPrint fingerPrint1, FingerPrint fingerPrint2, int width, int height);
        bool RegisterAttendance(ICollection<Attendance> attendances);
        bool RegisterFailedPunches(List<FailedPunch> failedPunches);
        User FindUserFingerPrints(string rut, string id);
        DateTime SincronizarHora(string deviceId);
        int userTunBasedMark(int idUser);
        List<Schedule> getSchedule(string id);
        List<Schedule> getUserSchedule(string rut);
        int getUmbralDobleMarca(string codigoHuellero);
    }
}
