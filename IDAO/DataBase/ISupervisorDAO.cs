/*
 * Declares reading all supervisors or one by rut, saving one, and applying deletions by a string
 * collection.
 */
using System;
using System.Collections.Generic;
using DTO;

namespace IDAO.DataBase
{
    public interface ISupervisorDAO
    {
        ICollection<Supervisor> FindAll();
        void SynchronizeSup(Supervisor sup);
        void SynchronizeDeletedSups(ICollection<String> sup);
        Supervisor FindByRut(String rut);
    }
}
