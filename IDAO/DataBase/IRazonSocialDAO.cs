/*
 * Declares insert, update and lookup of a RazonSocial by a long id.
 */
using DTO;

namespace IDAO.DataBase
{
    public interface IRazonSocialDAO
    {
        void Insert(RazonSocial razonSocial);
        void Update(RazonSocial razonSocial);
        RazonSocial Find(long razonSocialId);
    }
}
