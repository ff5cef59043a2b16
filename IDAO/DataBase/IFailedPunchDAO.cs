/*
 * Declares adding a failed punch (user, device id, time, error text), listing them, and clearing
 * all or by a last id.
 */
using System;
using System.Collections.Generic;
using DTO;

namespace IDAO.DataBase
{
    public interface IFailedPunchDAO
    {
        bool addFailedPunch(User usuario, string deviceid, DateTime hora, string error);
        void cleanFailedPunches();
        void cleanFailedPunches(int lastId);
        List<FailedPunch> getFailedPunches();
    }
}
