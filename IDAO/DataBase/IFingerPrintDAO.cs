/*
 * Declares saving prints and reading all or by rut; FindNotSynchronized returns users, not prints.
 */
using System.Collections.Generic;
using DTO;

namespace IDAO.DataBase
{
    public interface IFingerPrintDAO
    {
        void Save(FingerPrint fingerPrint);
        ICollection<FingerPrint> Find();
        ICollection<User> FindNotSynchronized();
        ICollection<FingerPrint> FindByRut(string rut);
    }
}
