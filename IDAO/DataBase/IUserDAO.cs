/*
 * Declares user lookups, syncing one user or deletions by codes, enrolment and last-punch updates.
 * The example enrols by passing a new User that holds only Id, Enrolled and FingerPrints, with
 * each print marked not synchronized.
 */
using System;
using System.Collections.Generic;
using DTO;

namespace IDAO.DataBase
{
    public interface IUserDAO
    {
        User FindByRut(String rut);
        void UpdateLastAttendanceDate(Attendance attendance);
        void UpdateLastAttendancePosDate(AttendancePos attendanceP);
        void RemoveExpiredLocalUsers(DateTime dateTime);
        ICollection<User> FindAllNotEnrolled();
        ICollection<User> FindAllNotEnrolled(String idGroups);
        ICollection<User> findByGroup(String idGrupo);
        ICollection<User> Find();
        List<int> FindIdsUserSQLLite();
        void SynchronizeDeletedUsers(ICollection<string> codes);
        void SynchronizeUser(User user);
        void Enroll(User user);
        ICollection<User> FindAll();
        bool punchOutSchedule(int idUsuario);
    }
}
