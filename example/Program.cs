// What a front end does with the back end: wire the container, check the database, read the
// device id and run one pass of every sync job against the central server (start the stand-in
// in stubs/HuelleroServer first). With a rut as argument it also verifies that person online
// through the Autentia reader (start the stand-in in stubs/AutentiaPlugin first).
using System;
using System.Collections.Generic;
using System.Linq;
using Consts;
using DTO;
using ContainerFacade;
using IBusiness;
using IDAO.Biometric;
using IDAO.DataBase;

public static class Program
{
    public static void Main(string[] args)
    {
        DependencyFactory.Init();
        DependencyFactory.Resolve<IDataBaseDAO>().CheckDatabaseExists();
        string deviceId = DependencyFactory.Resolve<IConfiguracionDAO>().getDeviceID();
        Console.WriteLine("Device id: " + deviceId);

        IVictoriaBusiness business = DependencyFactory.Resolve<IVictoriaBusiness>();
        IReaderDAO reader = DependencyFactory.Resolve<IReaderDAO>();
        IUserDAO users = DependencyFactory.Resolve<IUserDAO>();
        Console.WriteLine("Server time: " + business.SynchronizeDateTime(deviceId));
        Console.WriteLine("Users and groups pulled: " + business.SynchronizeUsersAndGroups(deviceId));

        // A punch, a failed punch and an enrolment recorded on the terminal, for the pushes below.
        // The finger on the reader is the stand-in's simulated one.
        User user = users.FindAll().FirstOrDefault();
        if (user != null)
        {
            DependencyFactory.Resolve<IAttendanceDAO>().Save(new Attendance { RegisterDate = DateTime.Now, User = user, Group = user.Group, AttendanceType = AttendanceConsts.ATTENDANCE_ENTER, AttendanceMode = AttendanceConsts.ATTENDANCE_MODE_DEVICE, AttendanceStatus = AttendanceConsts.ATTENDANCE_STATUS_ACEPTED, HoraConfiable = true });
            DependencyFactory.Resolve<IFailedPunchDAO>().addFailedPunch(user, deviceId, DateTime.Now, "Huella no reconocida");
            DPUruNet.SimulatedReader.FingerOnReader = new byte[reader.getFingerprintWidth() * reader.getFingerprintHeight()];
            FingerPrint finger = reader.Capture(reader.GetReadersList().First().SerialNumber);
            finger.FingerPrintType = FingerPrintConsts.RIGHT_INDEX_FINGER.ToString();
            finger.Synchronized = SynchronizedConsts.SYNCHRONIZED_FALSE;
            users.Enroll(new User { Id = user.Id, Enrolled = UserConsts.ENROLLED, FingerPrints = new List<FingerPrint> { finger } });
        }
        Console.WriteLine("Enrolments pushed: " + business.SynchronizeFingerPrint(reader.getFingerprintWidth(), reader.getFingerprintHeight()));
        Console.WriteLine("Punches pushed: " + business.SynchronizeAttendance());
        Console.WriteLine("Failed punches pushed: " + business.SynchronizeFailedPunches());
        Console.WriteLine("Double-punch threshold: " + business.umbralDobleMarca(deviceId));

        foreach (var stored in users.FindAll())
        {
            Console.WriteLine("User {0} {1} ({2}), group {3}, {4}, {5} fingerprint(s)", stored.Code, stored.FullName, stored.Rut, stored.Group.Code, stored.Enrolled, stored.FingerPrints.Count);
        }
        foreach (var supervisor in DependencyFactory.Resolve<ISupervisorDAO>().FindAll())
        {
            Console.WriteLine("Supervisor {0}, groups {1}", supervisor.Rut, supervisor.groups);
        }
        foreach (var group in DependencyFactory.Resolve<IGroupDAO>().FindAllNotLocal())
        {
            Console.WriteLine("Group {0} {1}", group.Code, group.Name);
        }
        if (args.Length > 0)
        {
            IReaderDAO autentia = new DAO.Biometric.Autentia.ReaderDAO();
            Console.WriteLine("Verified online {0}: {1}", args[0], autentia.VerifyOnline(args[0]));
        }
    }
}
