using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
namespace DAO.Service.Impl.HuelleroServer
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "HuelleroServer.IHuelleroServer")]
    public interface IHuelleroServer
    {
        [OperationContract(Action = "http://tempuri.org/IHuelleroServer/ObtenerTurnosHorarios", ReplyAction = "http://tempuri.org/IHuelleroServer/ObtenerTurnosHorariosResponse")]
        Schedule[] ObtenerTurnosHorarios(DateTime fechaReferencia, string ID_PUBLICO_HUELLERO);

        [OperationContract(Action = "http://tempuri.org/IHuelleroServer/ObtenerTurnosHorarios2", ReplyAction = "http://tempuri.org/IHuelleroServer/ObtenerTurnosHorarios2Response")]
        Schedule[] ObtenerTurnosHorarios2(DateTime fechaReferencia, string ID_PUBLICO_HUELLERO, int[] idUsuario);

        [OperationContract(Action = "http://tempuri.org/IHuelleroServer/ObtenerTurnosHorariosUsuario", ReplyAction = "http://tempuri.org/IHuelleroServer/ObtenerTurnosHorariosUsuarioResponse")]
        Schedule[] ObtenerTurnosHorariosUsuario(DateTime fechaReferencia, string rut_usuario);

        [OperationContract(Action = "http://tempuri.org/IHuelleroServer/ObtenerUsuario", ReplyAction = "http://tempuri.org/IHuelleroServer/ObtenerUsuarioResponse")]
        Usuario ObtenerUsuario(string RUT_USUARIO, string ID_PUBLICO_HUELLERO);

        [OperationContract(Action = "http://tempuri.org/IHuelleroServer/GuardarEnrolamiento", ReplyAction = "http://tempuri.org/IHuelleroServer/GuardarEnrolamientoResponse")]
        void GuardarEnrolamiento(Enrolamiento enrolamiento);

        [OperationContract(Action = "http://tempuri.org/IHuelleroServer/RegistrarMarcas", ReplyAction = "http://tempuri.org/IHuelleroServer/RegistrarMarcasResponse")]
        void RegistrarMarcas(Marca[] marcas);

        [OperationContract(Action = "http://tempuri.org/IHuelleroServer/RegistrarMarca", ReplyAction = "http://tempuri.org/IHuelleroServer/RegistrarMarcaResponse")]
        long RegistrarMarca(Marca marca);

        [OperationContract(Action = "http://tempuri.org/IHuelleroServer/SincronizarUsuarios", ReplyAction = "http://tempuri.org/IHuelleroServer/SincronizarUsuariosResponse")]
        void SincronizarUsuarios(string sn_reloj_control, string[] ruts);

        [OperationContract(Action = "http://tempuri.org/IHuelleroServer/SincronizarHora", ReplyAction = "http://tempuri.org/IHuelleroServer/SincronizarHoraResponse")]
        DateTime SincronizarHora(string codigoHuellero);

        [OperationContract(Action = "http://tempuri.org/IHuelleroServer/puedeMarcarEnHorarioLanvolio", ReplyAction = "http://tempuri.org/IHuelleroServer/puedeMarcarEnHorarioLanvolioResponse")]
        int puedeMarcarEnHorarioLanvolio(int idUsuario);
    
        [OperationContract(Action="http://tempuri.org/IHuelleroServer/ObtenerDatosUsuariosTotalesHuellero", ReplyAction="http://tempuri.org/IHuelleroServer/ObtenerDatosUsuariosTotalesHuelleroResponse")]
        Datos ObtenerDatosUsuariosTotalesHuellero(string ID_PUBLICO_HUELLERO, bool incluyeEnrolamiento, int[] usuariosHuellero, string privateType, string version);
         
        [OperationContract(Action="http://tempuri.org/IHuelleroServer/ObtenerDatosUsuariosTotalesHuellero_Dividido", ReplyAction="http://tempuri.org/IHuelleroServer/ObtenerDatosUsuariosTotalesHuellero_DivididoResponse")]
        Datos ObtenerDatosUsuariosTotalesHuellero_Dividido(string ID_PUBLICO_HUELLERO, bool incluyeEnrolamiento, int[] usuariosHuellero, int packetSize, int packetNumber);
    
        [OperationContract(Action="http://tempuri.org/IHuelleroServer/RegistrarIntentosFallidos", ReplyAction="http://tempuri.org/IHuelleroServer/RegistrarIntentosFallidosResponse")]
        void RegistrarIntentosFallidos(IntentoMarcaje[] intentos);

        [OperationContract(Action="http://tempuri.org/IHuelleroServer/obtenerProyectosTareas", ReplyAction="http://tempuri.org/IHuelleroServer/obtenerProyectosTareasResponse")]
        ProyectosTareas obtenerProyectosTareas(long idempresa);

        [OperationContract(Action="http://tempuri.org/IHuelleroServer/editarActividad", ReplyAction="http://tempuri.org/IHuelleroServer/editarActividadResponse")]
        long editarActividad(Actividad actividad);

        [OperationContract(Action="http://tempuri.org/IHuelleroServer/editarJornada", ReplyAction="http://tempuri.org/IHuelleroServer/editarJornadaResponse")]
        long editarJornada(Jornada jornada);
    
        [OperationContract(Action="http://tempuri.org/IHuelleroServer/umbralDobleMarca", ReplyAction="http://tempuri.org/IHuelleroServer/umbralDobleMarcaResponse")]
        int umbralDobleMarca(string codigoHuellero);
    }
}
