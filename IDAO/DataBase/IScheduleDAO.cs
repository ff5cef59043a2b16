/*
 * Declares storing schedules, all or one user's, with an int persistent flag, and two yes/no
 * checks of a user id at a time.
 */
using System;
using System.Collections.Generic;
using DTO;

namespace IDAO.DataBase
{
    public interface IScheduleDAO
    {
        void saveAttendance(List<Schedule> schedules, int persistent);
        void saveUserAttendance(List<Schedule> schedules, int persistent, int user_id);
        bool userInSchedule(int idUsuario, DateTime hora);
        bool userHasPermission(int idUsuario, DateTime hora);
    }
}
