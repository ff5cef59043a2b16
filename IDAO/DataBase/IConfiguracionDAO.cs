/*
 * Declares a getter and a setter per setting, except the device id, which has only a getter; the
 * example passes that id to the sync jobs. Close behaviour, POS integration and verification mode
 * are read as strings but written as ints.
 */
namespace IDAO.DataBase
{
    public interface IConfiguracionDAO
    {
        string getDeviceID();
        string getCloseBehaviour();
        string getHasPOSIntegration();
        string getIdentificationVerificationMode();
        string getLenguaje();
        int getRememberSupervisor();
        string getTicketFolder();
        int getUmbralDobleMarca();
        bool getValidatePunchesByPassword();
        void setCloseBehaviour(int ClosingBehaviour);
        void setHasPOSIntegration(int HasPOSIntegration);
        void setIdentificationVerificationMode(int VerificationMode);
        void setLenguaje(string lenguaje);
        void setRememberSupervisor(int b);
        void setTicketFolder(string folder);
        void setUmbralDobleMarca(int umbral);
        void setValidatePunchesByPassword(bool validatePunchesByPassword);
    }
}
