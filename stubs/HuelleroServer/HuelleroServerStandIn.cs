// Stand-in for the central server (HuelleroServer): a console program that hosts IHuelleroServer,
// the contract of DAO, with WCF's ServiceHost and BasicHttpBinding on a loopback address
// taken from its own App.config. Only the operations the back end calls do the server's work,
// on the stand-in's own data (a file in the service types' DataContract XML); what it receives
// (enrolments, punches, failed punches) is kept and printed to the console, its record.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading;
using DAO.Service.Impl.HuelleroServer;

namespace HuelleroServerStandIn
{
    /// <summary>
    /// The server's data: groups, users (employees "usuario" and supervisors "jefe"), schedules
    /// and the device's settings.
    /// </summary>
    [DataContract(Name = "StandInData", Namespace = "http://schemas.datacontract.org/2004/07/HuelleroServer")]
    public class StandInData
    {
        [DataMember] public Grupo[] grupos = new Grupo[0];
        [DataMember] public Usuario[] usuarios = new Usuario[0];
        [DataMember] public Schedule[] turnos = new Schedule[0];
        [DataMember] public Huellero huellero;
        [DataMember] public int VerificationMode;
        [DataMember] public bool ValidatePunchesByPassword;
        [DataMember] public int umbralDobleMarca;

        public static StandInData Load(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return (StandInData)new DataContractSerializer(typeof(StandInData)).ReadObject(stream);
            }
        }
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class HuelleroServerService : IHuelleroServer
    {
        public const short EXIT_OK = 0;
        public const short EXIT_USER_NOT_FOUND = 3;

        private readonly StandInData Data;

        public HuelleroServerService(StandInData data)
        {
            Data = data;
        }

        public static ServiceHost Start(HuelleroServerService service, string address)
        {
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = 64 * 1024 * 1024 };
            binding.ReaderQuotas.MaxArrayLength = 64 * 1024 * 1024;
            ServiceHost host = new ServiceHost(service, new Uri(address));
            host.AddServiceEndpoint(typeof(IHuelleroServer), binding, "");
            host.Open();
            return host;
        }

        private static T Copy<T>(T value)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        private static string Rut(string rut)
        {
            return Regex.Replace(rut ?? "", @"[^0-9kK]", "").ToUpper();
        }

        private Usuario FindByRut(string rut)
        {
            return Data.usuarios.FirstOrDefault(u => Rut(u.IDENTIFICADOR_HUELLA) == Rut(rut));
        }

        // Templates go out only when asked for, and only for the users named.
        private Usuario[] Users(IEnumerable<Usuario> users, bool incluyeEnrolamiento, int[] usuariosHuellero)
        {
            return users.Select(u =>
            {
                Usuario copy = Copy(u);
                if (!incluyeEnrolamiento || usuariosHuellero == null || !usuariosHuellero.Contains(int.Parse(u.ID_USUARIO)))
                {
                    copy.enrolamiento = null;
                }
                return copy;
            }).ToArray();
        }

        private Datos Answer(Usuario[] usuarios)
        {
            return new Datos
            {
                codigo_salida = EXIT_OK,
                grupos = Data.grupos,
                usuarios = usuarios,
                huellero = Data.huellero,
                VerificationMode = Data.VerificationMode,
                ValidatePunchesByPassword = Data.ValidatePunchesByPassword
            };
        }

        public Datos ObtenerDatosUsuariosTotalesHuellero(string ID_PUBLICO_HUELLERO, bool incluyeEnrolamiento, int[] usuariosHuellero, string privateType, string version)
        {
            return Answer(Users(Data.usuarios, incluyeEnrolamiento, usuariosHuellero));
        }

        // Packet packetNumber of packetSize users, taken from the sorted ids asked for.
        public Datos ObtenerDatosUsuariosTotalesHuellero_Dividido(string ID_PUBLICO_HUELLERO, bool incluyeEnrolamiento, int[] usuariosHuellero, int packetSize, int packetNumber)
        {
            List<int> packet = (usuariosHuellero ?? new int[0]).OrderBy(id => id).Skip(packetSize * packetNumber).Take(packetSize).ToList();
            IEnumerable<Usuario> users = Data.usuarios.Where(u => packet.Contains(int.Parse(u.ID_USUARIO))).OrderBy(u => int.Parse(u.ID_USUARIO));
            return Answer(Users(users, incluyeEnrolamiento, usuariosHuellero));
        }

        public Usuario ObtenerUsuario(string RUT_USUARIO, string ID_PUBLICO_HUELLERO)
        {
            Usuario user = FindByRut(RUT_USUARIO);
            if (user == null)
            {
                return new Usuario { codigo_salida = EXIT_USER_NOT_FOUND };
            }
            Usuario copy = Copy(user);
            copy.codigo_salida = EXIT_OK;
            return copy;
        }

        public Schedule[] ObtenerTurnosHorarios2(DateTime fechaReferencia, string ID_PUBLICO_HUELLERO, int[] idUsuario)
        {
            return Data.turnos.Where(t => t.HORA_ENTRADA.Date == fechaReferencia.Date && idUsuario != null && idUsuario.Contains(t.ID_USUARIO)).ToArray();
        }

        public Schedule[] ObtenerTurnosHorariosUsuario(DateTime fechaReferencia, string rut_usuario)
        {
            Usuario user = FindByRut(rut_usuario);
            if (user == null)
            {
                return new Schedule[0];
            }
            return ObtenerTurnosHorarios2(fechaReferencia, null, new[] { int.Parse(user.ID_USUARIO) });
        }

        // A server can't tell which terminal asks without its code.
        public DateTime SincronizarHora(string codigoHuellero)
        {
            if (string.IsNullOrEmpty(codigoHuellero))
            {
                throw new FaultException("codigoHuellero is required");
            }
            return DateTime.Now;
        }

        public int umbralDobleMarca(string codigoHuellero)
        {
            return Data.umbralDobleMarca;
        }

        // The user's templates are replaced, so the next pull with templates returns them.
        public void GuardarEnrolamiento(Enrolamiento enrolamiento)
        {
            Usuario user = Data.usuarios.FirstOrDefault(u => u.ID_USUARIO == enrolamiento.ID_USUARIO);
            Console.WriteLine("GuardarEnrolamiento: user {0}, fingers {1} and {2}{3}", enrolamiento.ID_USUARIO, enrolamiento.DEDO_ENROLADO1, enrolamiento.DEDO_ENROLADO2, user == null ? " (unknown user)" : "");
            if (user != null)
            {
                user.enrolamiento = enrolamiento;
                user.DEBE_REENROLAR_HUELLA = false;
            }
        }

        public void RegistrarMarcas(Marca[] marcas)
        {
            foreach (Marca marca in marcas)
            {
                Console.WriteLine("RegistrarMarcas: user {0}, group {1}, {2} {3:yyyy-MM-dd HH:mm:ss}, {4}, {5}, device {6}", marca.ID_USUARIO, marca.ID_GRUPO, marca.TIPO_MARCA, marca.FECHA_MARCA, marca.MODO_MARCA, marca.ESTADO_MARCA, marca.VICTORIA_ID);
            }
        }

        public void RegistrarIntentosFallidos(IntentoMarcaje[] intentos)
        {
            foreach (IntentoMarcaje intento in intentos)
            {
                Console.WriteLine("RegistrarIntentosFallidos: user {0}, group {1}, {2:yyyy-MM-dd HH:mm:ss}, {3} {4}, device {5}", intento.ID_USUARIO, intento.ID_GRUPO, intento.FECHA_INTENTO, intento.TIPO_INTENTO, intento.RAZON_FALLA, intento.VICTORIA_ID);
            }
        }

        // Operations the back end never calls.
        public Schedule[] ObtenerTurnosHorarios(DateTime fechaReferencia, string ID_PUBLICO_HUELLERO) { throw new NotSupportedException(); }
        public long RegistrarMarca(Marca marca) { throw new NotSupportedException(); }
        public void SincronizarUsuarios(string sn_reloj_control, string[] ruts) { throw new NotSupportedException(); }
        public int puedeMarcarEnHorarioLanvolio(int idUsuario) { throw new NotSupportedException(); }
        public ProyectosTareas obtenerProyectosTareas(long idempresa) { throw new NotSupportedException(); }
        public long editarActividad(Actividad actividad) { throw new NotSupportedException(); }
        public long editarJornada(Jornada jornada) { throw new NotSupportedException(); }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = ConfigurationManager.AppSettings["address"];
            // The data file is the "data" setting, or the file named on the command line.
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["data"]);
            StandInData standIn = StandInData.Load(data);
            using (ServiceHost host = HuelleroServerService.Start(new HuelleroServerService(standIn), address))
            {
                Console.WriteLine("HuelleroServer stand-in listening on {0} with {1} ({2} users, {3} groups)", address, data, standIn.usuarios.Length, standIn.grupos.Length);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
