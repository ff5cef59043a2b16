/*
 * Declares saving an Attendance, deleting by string ids, reading a number of records, and two test
 * calls.
 */
using System.Collections.Generic;
using DTO;

namespace IDAO.DataBase
{
    public interface IAttendanceDAO
    {
        void Save(Attendance attendance);
        void Delete(List<string> attendanceIds);
        void DeleteTest();
        int FindTest();
        ICollection<Attendance> Find(int numberOfRecords);
    }
}
