/*
 * Declares reading non-local groups, saving one group and applying deletions by codes.
 */
using System.Collections.Generic;
using DTO;

namespace IDAO.DataBase
{
    public interface IGroupDAO
    {
        ICollection<Group> FindAllNotLocal();
        void SynchronizeDeletedGroups(ICollection<string> codes);
        void SynchronizeGroup(Group group);
    }
}
