/*
 * Shapes the JSON reply to online verification: ParamsGet holds the read-back values by name, and
 * the reader treats an Erc of "0" as success.
 */
namespace DAO.Biometric.Autentia
{
    class AutentiaResponseJson
    {
        public ParamsGet ParamsGet { get; set; }
        public string signature { get; set; }
    }

    class ParamsGet
    {
        public string Erc { get; set; }
        public string ercText { get; set; }
        public string NroAudit { get; set; }
        public string ErcDesc { get; set; }
        public string oNombres { get; set; }
        public string oSexo { get; set; }
        public string oFchNac { get; set; }
    }
}
