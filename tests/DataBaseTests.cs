/*
 * Exercises the SQLite data-access classes through the interfaces DependencyFactory resolves,
 * checking both what the DAOs return and raw rows read with Store.Scalar. Helpers build a company
 * with id 7, employees tied to it and to a group code, and prints whose minutiae repeat one byte,
 * so results can be checked by value. Groups registers groups plus that company and must come
 * before any user sync. Codes sorts user codes so row order doesn't matter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Consts;
using ContainerFacade;
using DTO;
using IDAO.DataBase;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class DataBaseTests
    {
        /// <summary>
        /// xUnit builds a new test-class instance for every test, so this constructor, and with it
        /// Store.Fresh, runs before each one. CreateDirectory leaves an existing folder as it is.
        /// </summary>
        public DataBaseTests()
        {
            Directory.CreateDirectory(SystemConsts.STORE_DATA_FOLDER + "/VictoriaID");
            Store.Fresh();
        }

        private static T Dao<T>() => DependencyFactory.Resolve<T>();

        /// <summary>
        /// Id 7 is the RAZON_SOCIAL that Employee gives every user, which is how a stored user
        /// later reports the company name "Comercial Andes".
        /// </summary>
        internal static RazonSocial Company() => new RazonSocial { RazonSocialId = 7, Name = "Comercial Andes", Identifier = "76123456-7", Address = "Av. Los Leones 123" };

        /// <summary>
        /// The group is given by code alone, and every employee built here has canMarkNoSchedule
        /// true, which punchOutSchedule(101) later relies on.
        /// </summary>
        internal static User Employee(string code, string rut, string group, string enrolled, params FingerPrint[] prints)
        {
            return new User { Code = code, Rut = rut, FullName = "Employee " + code, password = "pw", Group = new Group { Code = group }, Enrolled = enrolled, RAZON_SOCIAL = 7, empresaBase = 1, canMarkNoSchedule = true, FingerPrints = prints.ToList() };
        }

        /// <summary>
        /// Print(9, ...) stores minutiae 9, 9, 9. The attached User is empty, and tests that need
        /// the link set it themselves.
        /// </summary>
        internal static FingerPrint Print(byte value, string synchronized)
        {
            return new FingerPrint { MinutiaeData = new[] { value, value, value }, FingerPrintType = "7", Synchronized = synchronized, User = new User() };
        }

        private static void Groups(params string[] codes)
        {
            foreach (string code in codes)
            {
                Dao<IGroupDAO>().SynchronizeGroup(new Group { Code = code, Name = "Group " + code });
            }
            Dao<IRazonSocialDAO>().Insert(Company());
        }

        private static List<string> Codes(IEnumerable<User> users) => users.Select(u => u.Code).OrderBy(c => c).ToList();

        [Fact]
        public void NewDatabaseHasEveryTableAndTheLocalGroup()
        {
            foreach (string table in new[] { "user", "user_group", "user_razon_social", "fingerprint", "attendance", "attendancepos", "configuracion", "supervisor", "user_schedule", "FailedPunch" })
            {
                // SQLite returns count(*) as a 64-bit integer, hence 1L: each listed table must
                // appear exactly once in sqlite_master.
                Assert.Equal(1L, Store.Scalar("select count(*) from sqlite_master where type='table' and name='" + table + "'"));
            }
            // A new store must hold the local group LBG as row 1, with its local flag stored as
            // the text 'true'.
            Assert.Equal("LBG", Store.Scalar("select user_group_code from user_group where user_group_id = 1 and user_group_local = 'true'"));
        }

        [Fact]
        public void SecondCheckKeepsTheData()
        {
            Groups("10");
            // The store is already set up, so a second check must report true without rebuilding
            // anything: group 10 keeps its name and configuracion still has one row.
            Assert.True(Dao<IDataBaseDAO>().CheckDatabaseExists());
            Assert.Equal("Group 10", Dao<IGroupDAO>().FindAllNotLocal().Single().Name);
            Assert.Equal(1L, Store.Scalar("select count(*) from configuracion"));
        }

        [Fact]
        public void OlderSchemaGetsTheLaterColumns()
        {
            // With the file gone, the script rebuilds an old schema that lacks the later columns
            // and holds one user with code 5.
            File.Delete(Store.DatabaseFile);
            Store.Execute("create table user (user_id integer primary key autoincrement, user_full_name text, user_rut text, user_code text, user_enrolled text, user_group_id integer);" +
                          "insert into user (user_full_name, user_code) values ('Old', '5');" +
                          "create table attendance (attendance_id integer primary key autoincrement, user_code text);" +
                          "create table configuracion (configuracion_id integer primary key autoincrement, codigo_huellero text);");
            // The check must add the missing columns in place. User 5 then reads 1 for
            // attendance_no_schedule, 0 for punch_outside_group and null for user_password.
            // Configuracion gains lenguaje, verification_mode and closing_behaviour, and
            // attendance gains attendance_time_trust.
            Dao<IDataBaseDAO>().CheckDatabaseExists();
            Assert.Equal(1L, Store.Scalar("select attendance_no_schedule from user where user_code = '5'"));
            Assert.Equal(0L, Store.Scalar("select punch_outside_group from user where user_code = '5'"));
            Assert.Equal(DBNull.Value, Store.Scalar("select user_password from user where user_code = '5'"));
            Assert.Equal(3L, Store.Scalar("select count(*) from pragma_table_info('configuracion') where name in ('lenguaje', 'verification_mode', 'closing_behaviour')"));
            Assert.Equal(1L, Store.Scalar("select count(*) from pragma_table_info('attendance') where name = 'attendance_time_trust'"));
        }

        [Fact]
        public void LanguageOfAnOlderInstallIsCarriedOver()
        {
            // The store is made fresh again inside the try because the constructor ran before this
            // key existed; the finally removes the key so later tests don't inherit the language.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\VictoriaID\"))
            {
                key.SetValue("Language", "english");
            }
            try
            {
                Store.Fresh();
                // The registry value "english" must come out as the culture name "en-us".
                Assert.Equal("en-us", Dao<IConfiguracionDAO>().getLenguaje());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\VictoriaID");
            }
        }

        [Fact]
        public void SettingsAreStoredAndReadBack()
        {
            IConfiguracionDAO settings = Dao<IConfiguracionDAO>();
            string deviceId = settings.getDeviceID();
            // An id is three groups of three uppercase letters or digits joined by dashes. A
            // second call returns the same id, so the id is stored rather than made afresh.
            Assert.Matches("^[A-Z0-9]{3}-[A-Z0-9]{3}-[A-Z0-9]{3}$", deviceId);
            Assert.Equal(deviceId, settings.getDeviceID());
            // An older store's row with a blank code gets one id that later calls return.
            Store.Execute("update configuracion set codigo_huellero=' '");
            Assert.Equal(settings.getDeviceID(), settings.getDeviceID());

            // Setters take numeric codes and getters return words. Close behaviour 2 reads as
            // "close" while 9 reads as "none". POS integration 1 reads as "has". Verification mode
            // 1 reads as "autentia" while 5 reads as "waiting".
            settings.setCloseBehaviour(2);
            Assert.Equal("close", settings.getCloseBehaviour());
            settings.setCloseBehaviour(9);
            Assert.Equal("none", settings.getCloseBehaviour());
            settings.setHasPOSIntegration(1);
            Assert.Equal("has", settings.getHasPOSIntegration());
            settings.setIdentificationVerificationMode(1);
            Assert.Equal("autentia", settings.getIdentificationVerificationMode());
            settings.setIdentificationVerificationMode(5);
            Assert.Equal("waiting", settings.getIdentificationVerificationMode());
            settings.setLenguaje("pt-br");
            Assert.Equal("pt-br", settings.getLenguaje());
            settings.setRememberSupervisor(1);
            Assert.Equal(1, settings.getRememberSupervisor());
            settings.setTicketFolder("/tmp/tickets");
            Assert.Equal("/tmp/tickets", settings.getTicketFolder());
            settings.setUmbralDobleMarca(5);
            Assert.Equal(5, settings.getUmbralDobleMarca());
            settings.setValidatePunchesByPassword(true);
            Assert.True(settings.getValidatePunchesByPassword());
        }

        [Fact]
        public void SynchronizeUserInsertsThenUpdatesWithFingerprints()
        {
            Groups("10");
            IUserDAO users = Dao<IUserDAO>();
            // With ENROLLED and one synchronized print, this first sync inserts the user and
            // stores that print.
            users.SynchronizeUser(Employee("101", "12345678k", "10", UserConsts.ENROLLED, Print(1, SynchronizedConsts.SYNCHRONIZED_TRUE)));

            // The rut was given with a lowercase k and is stored with an uppercase K, yet a lookup
            // with the lowercase spelling still finds it.
            User stored = users.FindByRut("12345678k");
            Assert.Equal("12345678K", stored.Rut);
            Assert.Equal("10", stored.Group.Code);
            Assert.Equal("Comercial Andes", stored.RazonSocial.Name);
            Assert.Equal(UserConsts.ENROLLED, stored.Enrolled);
            Assert.Single(Dao<IFingerPrintDAO>().FindByRut("12345678K"));

            // The server says not enrolled: the synchronized prints go and the flag is cleared.
            User renamed = Employee("101", "12345678K", "99", UserConsts.NOT_ENROLLED);
            renamed.FullName = "Renamed";
            // Code 101 again makes this an update, not a second user. Group 99 was never
            // registered, and the stored group then reads back as the local group LBG.
            users.SynchronizeUser(renamed);
            stored = users.FindByRut("12345678K");
            Assert.Equal("Renamed", stored.FullName);
            Assert.Equal("LBG", stored.Group.Code);
            Assert.Equal(UserConsts.NOT_ENROLLED, stored.Enrolled);
            Assert.Empty(Dao<IFingerPrintDAO>().FindByRut("12345678K"));
            Assert.Null(users.FindByRut("1"));

            // Enrolled on the terminal and not yet pushed: the pull keeps the flag.
            users.Enroll(new User { Id = stored.Id, Enrolled = UserConsts.ENROLLED, FingerPrints = new List<FingerPrint> { Print(2, SynchronizedConsts.SYNCHRONIZED_FALSE) } });
            // Renamed still carries NOT_ENROLLED, yet the flag survives because the print added by
            // Enroll is marked not synchronized.
            users.SynchronizeUser(renamed);
            Assert.Equal(UserConsts.ENROLLED, users.FindByRut("12345678K").Enrolled);

            // An enrolment that can't be stored is not passed off as done.
            Assert.ThrowsAny<Exception>(() => users.Enroll(new User { Id = stored.Id, Enrolled = UserConsts.NOT_ENROLLED }));
            Assert.Equal(UserConsts.ENROLLED, users.FindByRut("12345678K").Enrolled);
        }

        [Fact]
        public void UserLookupsAndLocalExpiry()
        {
            Groups("10", "20");
            IUserDAO users = Dao<IUserDAO>();
            users.SynchronizeUser(Employee("101", "1", "10", UserConsts.NOT_ENROLLED));
            users.SynchronizeUser(Employee("102", "2", "20", UserConsts.NOT_ENROLLED));
            users.SynchronizeUser(Employee("103", "3", "LBG", UserConsts.ENROLLED));

            Assert.Equal(new[] { "101", "102", "103" }, Codes(users.Find()));
            // The group codes go in as one string of quoted, comma-separated codes, so callers
            // must quote and join them as here.
            Assert.Equal(new[] { "101", "102" }, Codes(users.findByGroup("'10', '20'")));
            // With a group code, only that group's not-enrolled users come back. Without one,
            // every not-enrolled user comes back, which leaves out 103 because it was stored as
            // enrolled.
            Assert.Equal(new[] { "101" }, Codes(users.FindAllNotEnrolled("10")));
            Assert.Equal(new[] { "101", "102" }, Codes(users.FindAllNotEnrolled()));
            // The user code is passed as a number: 101 was stored with canMarkNoSchedule true, and
            // the unknown code 999 gives false.
            Assert.True(users.punchOutSchedule(101));
            Assert.False(users.punchOutSchedule(999));

            User first = users.FindByRut("1");
            first.Enrolled = UserConsts.ENROLLED;
            first.FingerPrints = new List<FingerPrint> { Print(4, SynchronizedConsts.SYNCHRONIZED_FALSE) };
            users.Enroll(first);
            // FindNotSynchronized returns users holding prints not yet marked synchronized, here
            // only 101. After Enroll, 101 no longer counts as not enrolled.
            Assert.Equal(new[] { "101" }, Codes(Dao<IFingerPrintDAO>().FindNotSynchronized()));
            Assert.Equal(new[] { "102" }, Codes(users.FindAllNotEnrolled()));

            // Only users of a local group whose last punch is old are removed.
            foreach (string rut in new[] { "1", "3" })
            {
                users.UpdateLastAttendanceDate(new Attendance { User = users.FindByRut(rut), RegisterDate = DateTime.Now.AddDays(-40) });
            }
            // Only dates are compared because the two DateTime.Now calls give different times.
            Assert.Equal(DateTime.Now.AddDays(-40).Date, users.FindByRut("3").LastAttendanceDate.Date);
            // The cutoff is 30 days ago. Users 101 and 103 both last punched 40 days ago, but only
            // 103 is in the local group LBG, so only 103 goes. User 102 has no punch and stays.
            users.RemoveExpiredLocalUsers(DateTime.Now.AddDays(-30));
            Assert.Equal(new[] { "101", "102" }, Codes(users.FindAll()));

            FingerPrint second = Print(5, SynchronizedConsts.SYNCHRONIZED_TRUE);
            second.User = users.FindByRut("2");
            Dao<IFingerPrintDAO>().Save(second);
            // The list names the codes to keep: 102, which is not in it, is removed together with
            // the synchronized print just saved for it. User 101 stays with the single print from
            // its enrolment.
            users.SynchronizeDeletedUsers(new List<string> { "'101'" });
            Assert.Equal(new[] { "101" }, Codes(users.FindAll()));
            Assert.Single(users.FindAll().Single().FingerPrints);
            // The removed user's print goes with it.
            Assert.Equal(1L, Store.Scalar("select count(*) from fingerprint"));
            // The same user loaded twice is one user, in a set too.
            Assert.Single(users.FindAll().Concat(users.FindAll()).Distinct());
        }

        [Fact]
        public void GroupsSynchronizeAndDeletedOnesTakeTheirUsers()
        {
            Groups("10", "20");
            IGroupDAO groups = Dao<IGroupDAO>();
            // Syncing an existing code renames that group instead of adding a second one.
            groups.SynchronizeGroup(new Group { Code = "20", Name = "Renamed" });
            Assert.Equal(new[] { "Group 10", "Renamed" }, groups.FindAllNotLocal().Select(g => g.Name).OrderBy(n => n));

            IUserDAO users = Dao<IUserDAO>();
            users.SynchronizeUser(Employee("101", "1", "10", UserConsts.NOT_ENROLLED));
            users.SynchronizeUser(Employee("102", "2", "20", UserConsts.NOT_ENROLLED));
            users.SynchronizeUser(Employee("103", "3", "LBG", UserConsts.NOT_ENROLLED));
            // As with users, the list names the groups to keep. Group 20 goes and takes user 102
            // with it, while 101 in group 10 and 103 in the local group LBG remain.
            groups.SynchronizeDeletedGroups(new List<string> { "'10'" });

            Assert.Equal(new[] { "10" }, groups.FindAllNotLocal().Select(g => g.Code));
            Assert.Equal(new[] { "101", "103" }, Codes(users.Find()));
        }

        [Fact]
        public void SupervisorsSynchronizeByRut()
        {
            ISupervisorDAO supervisors = Dao<ISupervisorDAO>();
            supervisors.SynchronizeSup(new Supervisor { Rut = "11111111K", password = "a", groups = "10", canMakeArtificialPunch = true });
            supervisors.SynchronizeSup(new Supervisor { Rut = "22222222", password = "b", groups = "20" });
            // A repeated rut replaces that supervisor's password, groups and flag, so two
            // supervisors remain, not three. The lookup with a lowercase k still finds it.
            supervisors.SynchronizeSup(new Supervisor { Rut = "11111111K", password = "c", groups = "10,20", canMakeArtificialPunch = true });

            Supervisor boss = supervisors.FindByRut("11111111k");
            Assert.Equal("c", boss.password);
            Assert.Equal("10,20", boss.groups);
            Assert.True(boss.canMakeArtificialPunch);
            Assert.Equal(2, supervisors.FindAll().Count);

            // The list again names who stays: only 22222222 remains.
            supervisors.SynchronizeDeletedSups(new List<string> { "'22222222'" });
            Assert.Equal("22222222", supervisors.FindAll().Single().Rut);
            Assert.Null(supervisors.FindByRut("11111111K"));
        }

        [Fact]
        public void SchedulesDecideWhoMayPunch()
        {
            DateTime today = DateTime.Today;
            IScheduleDAO schedules = Dao<IScheduleDAO>();
            // The descriptions steer the checks below. A plain shift admits punches between entry
            // and exit. marcaLibremente admits any time despite its zero-length window. noMarcaHoy
            // admits none even inside its hours. noMarcaHoyPermiso gives userHasPermission true at
            // its hour, where a plain shift gives false.
            schedules.saveAttendance(new List<Schedule>
            {
                new Schedule { ID_USUARIO = 101, HORA_ENTRADA = today.AddHours(8), HORA_SALIDA = today.AddHours(18), DESCRIPCION = "Turno" },
                new Schedule { ID_USUARIO = 102, HORA_ENTRADA = today, HORA_SALIDA = today, DESCRIPCION = "marcaLibremente" },
                new Schedule { ID_USUARIO = 103, HORA_ENTRADA = today.AddHours(8), HORA_SALIDA = today.AddHours(18), DESCRIPCION = "noMarcaHoy" },
                new Schedule { ID_USUARIO = 104, HORA_ENTRADA = today.AddHours(9), HORA_SALIDA = today.AddHours(9), DESCRIPCION = "noMarcaHoyPermiso" },
            }, 0);

            Assert.True(schedules.userInSchedule(101, today.AddHours(12)));
            Assert.False(schedules.userInSchedule(101, today.AddHours(20)));
            Assert.True(schedules.userInSchedule(102, today.AddHours(23)));
            Assert.False(schedules.userInSchedule(103, today.AddHours(12)));
            Assert.True(schedules.userHasPermission(104, today.AddHours(9)));
            Assert.False(schedules.userHasPermission(101, today.AddHours(8)));

            // A single user's schedules replace only that user's.
            schedules.saveUserAttendance(new List<Schedule> { new Schedule { ID_USUARIO = 101, HORA_ENTRADA = today.AddHours(19), HORA_SALIDA = today.AddHours(21), DESCRIPCION = "Noche" } }, 1, 101);
            Assert.True(schedules.userInSchedule(101, today.AddHours(20)));
            Assert.True(schedules.userInSchedule(102, today.AddHours(1)));
        }

        private static Attendance Punch(string code, DateTime when)
        {
            return new Attendance { User = new User { Code = code }, Group = new Group { Code = "10" }, RegisterDate = when, AttendanceType = AttendanceConsts.ATTENDANCE_ENTER, AttendanceMode = AttendanceConsts.ATTENDANCE_MODE_DEVICE, AttendanceStatus = AttendanceConsts.ATTENDANCE_STATUS_ACEPTED, HoraConfiable = true };
        }

        [Fact]
        public void PunchesAreSavedFoundAndDeleted()
        {
            IAttendanceDAO attendances = Dao<IAttendanceDAO>();
            DateTime when = new DateTime(2026, 3, 2, 8, 5, 9);
            for (int i = 0; i < 3; i++)
            {
                attendances.Save(Punch("10" + i, when));
            }
            // The argument caps the count, so Find(2) returns two of the three rows.
            Assert.Equal(2, attendances.Find(2).Count);
            Attendance first = attendances.Find(10).First();
            // The time must come back exact to the second, and the trusted-time flag must survive
            // storage.
            Assert.Equal(when, first.RegisterDate);
            Assert.True(first.HoraConfiable);

            first.AttendanceType = AttendanceConsts.ATTENDANCE_EXIT;
            // First carries the id it was loaded with, so this Save updates that row: three rows
            // remain, and the type reads back as "Salida".
            attendances.Save(first);
            Assert.Equal("Salida", attendances.Find(10).First().AttendanceType);

            // Ids that are empty or not numbers are passed over without failing. One row goes,
            // leaving 2, which would have been 3 had the earlier Save added a row.
            attendances.Delete(new List<string> { first.Id.ToString(), "abc", "" });
            Assert.Equal(2, attendances.Find(10).Count);
        }

        [Fact]
        public void FailedPunchesAreAddedReadAndCleaned()
        {
            IFailedPunchDAO failed = Dao<IFailedPunchDAO>();
            Assert.True(failed.addFailedPunch(new User { Code = "101", Group = new Group { Code = "10", Name = "Operaciones" } }, "ABC-DEF-GHI", new DateTime(2026, 1, 2, 3, 4, 5), "Huella no reconocida"));
            // Group code X is not a number, and its group_id reads back as 0.
            failed.addFailedPunch(new User { Code = "102", Group = new Group { Code = "X" } }, "ABC-DEF-GHI", DateTime.Now, "Fuera de turno");
            // A punch with no date is not stored, and says so.
            Assert.False(failed.addFailedPunch(new User { Code = "103", Group = new Group { Code = "10" } }, "ABC-DEF-GHI", DateTime.MinValue, "Huella no reconocida"));

            List<FailedPunch> punches = failed.getFailedPunches();
            Assert.Equal(2, punches.Count);
            // Punches come back in the order they were added, with the user and group codes as
            // numbers and the group name and date kept as given.
            Assert.Equal(101, punches[0].user_id);
            Assert.Equal(10, punches[0].group_id);
            Assert.Equal("Operaciones", punches[0].group_name);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), punches[0].punch_date);
            Assert.Equal(0, punches[1].group_id);

            failed.cleanFailedPunches();
            Assert.Empty(failed.getFailedPunches());
        }

        [Fact]
        public void FingerprintsAreSavedFoundAndMarkedSynchronized()
        {
            Groups("10");
            Dao<IUserDAO>().SynchronizeUser(Employee("101", "1", "10", UserConsts.NOT_ENROLLED));
            IFingerPrintDAO prints = Dao<IFingerPrintDAO>();
            FingerPrint print = Print(9, SynchronizedConsts.SYNCHRONIZED_FALSE);
            print.User = Dao<IUserDAO>().FindByRut("1");
            print.ImageView = new byte[] { 1, 2 };
            prints.Save(print);

            // A stored print comes back with its user joined in, and through that user with the
            // company name.
            FingerPrint stored = prints.Find().Single();
            Assert.Equal(new byte[] { 9, 9, 9 }, stored.MinutiaeData);
            Assert.Equal("101", stored.User.Code);
            Assert.Equal("Comercial Andes", stored.User.RazonSocial.Name);
            // FindNotSynchronized returns users, each holding its pending prints; the bytes are
            // widened to int only to compare them with the int array.
            Assert.Equal(new[] { 9, 9, 9 }, prints.FindNotSynchronized().Single().FingerPrints.Single().MinutiaeData.Select(b => (int)b));

            stored.Synchronized = SynchronizedConsts.SYNCHRONIZED_TRUE;
            // Saving the loaded print updates its row in place, so FindByRut still finds a single
            // print, now synchronized.
            prints.Save(stored);
            Assert.Empty(prints.FindNotSynchronized());
            Assert.Equal(SynchronizedConsts.SYNCHRONIZED_TRUE, prints.FindByRut("1").Single().Synchronized);
        }

        [Fact]
        public void CompaniesAreInsertedUpdatedAndFound()
        {
            IRazonSocialDAO companies = Dao<IRazonSocialDAO>();
            RazonSocial company = Company();
            // A blank address is stored as "Sin Direccion".
            company.Address = " ";
            companies.Insert(company);
            Assert.Equal("Sin Direccion", companies.Find(7).Address);

            company.Name = "Nuevo Nombre";
            companies.Update(company);
            Assert.Equal("Nuevo Nombre", companies.Find(7).Name);
            // An id with no row gives an empty company whose RazonSocialId is 0, while id 0 itself
            // gives null.
            Assert.Equal(0, companies.Find(8).RazonSocialId);
            Assert.Null(companies.Find(0));
        }

        [Fact]
        public void PosQueueKeepsUnvisitedPunches()
        {
            IAttendancePosDAO pos = Dao<IAttendancePosDAO>();
            foreach (DateTime when in new[] { DateTime.Now, DateTime.Now.AddYears(-2) })
            {
                pos.Save(new AttendancePos { User = new User { Code = "101" }, Group = new Group { Code = "10" }, RegisterDate = when, AttendanceType = AttendanceConsts.ATTENDANCE_ENTER, AttendanceMode = AttendanceConsts.ATTENDANCE_MODE_DEVICE, AttendanceStatus = AttendanceConsts.ATTENDANCE_STATUS_ACEPTED, rut = "12345678", Salvada = true });
            }
            Assert.Equal(2, pos.Find().Count);
            Assert.Single(pos.Find(1));

            // Given the current time, deleteOld drops the two-year-old punch but keeps the one
            // saved moments before, so its cutoff lies somewhere before the time it is given.
            pos.deleteOld(DateTime.Now);
            AttendancePos recent = pos.Find().Single();
            Assert.Equal("12345678", recent.rut);
            Assert.True(recent.Salvada);

            // The ids come as one comma-separated string. The x is passed over, and a visited
            // punch no longer comes back from Find.
            pos.updateVisited(recent.Id + ",x");
            Assert.Empty(pos.Find());

            // Each rut gets a dash before its last character, and an eight-character rut is first
            // padded with a leading zero. So 12345678 becomes 01234567-8, 123456789 becomes
            // 12345678-9, and 1234567890K becomes 1234567890-K.
            Assert.Equal(new List<string> { "01234567-8", "12345678-9", "1234567890-K" }, pos.convertToRUTPOS(new List<string> { "12345678", "123456789", "1234567890K" }));
        }
    }
}
