namespace IBusiness
{
    /// <summary>
    /// Type of VictoriaDAO.ConfiguracionBusiness; nothing calls it yet.
    /// </summary>
    public interface IConfiguracionBusiness
    {
    }
}
