/*
 * Declares one check, which the example runs right after DependencyFactory.Init.
 */
namespace IDAO.DataBase
{
    public interface IDataBaseDAO
    {
        bool CheckDatabaseExists();
    }
}
