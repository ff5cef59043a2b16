/*
 * Declares saving and reading AttendancePos records, with numberOfRecords defaulting to 0. It also
 * declares converting RUT lists, writing records with int results, updating visited entries and
 * deleting by date.
 */
using System;
using System.Collections.Generic;
using DTO;

namespace IDAO.DataBase
{
    public interface IAttendancePosDAO
    {
        void Save(AttendancePos attendanceP);
        List<AttendancePos> Find(int numberOfRecords = 0);
        List<string> convertToRUTPOS(List<string> RUTsGV);
        List<int> writeInPOS(List<AttendancePos> attendance);
        void updateVisited(string visitadasConcatenadas);
        void deleteOld(DateTime fechaPaCalcular);
    }
}
