/*
 * Keeps a local store of users, groups, supervisors, schedules and device settings in step with a
 * remote service, and sends locally captured fingerprints, attendance records and failed punches
 * back to it. SynchronizeUsersAndGroups pulls a DataList from _DAOVictoria, splits its users into
 * plain users and supervisors, and applies groups, then users, then supervisors to the local DAOs.
 * The other Synchronize methods push pending local rows and clear or flag them only once the
 * remote call reports success. Every loop and push checks the shared static Syncronize flag, so
 * StopSynchronize halts work in progress. Most public methods are Synchronized, so only one of
 * them runs on an instance at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IBusiness;
using IDAO.Service;

using IDAO.Biometric;
using DTO;
using IDAO.DataBase;
using log4net;
using Consts;
using System.Runtime.CompilerServices;


namespace Business.Impl
{
    /// <summary>
    /// Coordinates the remote DAO with the local database DAOs; the instance holds no sync state of
    /// its own apart from the injected DAOs and the static stop flag.
    /// </summary>
    public class VictoriaBusiness:IVictoriaBusiness
    {
        private IDAO.Service.IVictoriaDAO _DAOVictoria;
        private IDAO.DataBase.IUserDAO _DAOUser;
        private IDAO.DataBase.IFingerPrintDAO _DAOFingerPrint;
        private IDAO.DataBase.IAttendanceDAO _DAOAttendanceDAO;
        private IDAO.DataBase.IGroupDAO _DAOGroupDAO;
        private IDAO.DataBase.ISupervisorDAO _DAOSupervisor;
        private IDAO.DataBase.IScheduleDAO _DAOSchedule;
        private IDAO.DataBase.IConfiguracionDAO _DAOConfiguracion;
        private IDAO.DataBase.IFailedPunchDAO _DAOFailedPunch;
        private IDAO.DataBase.IRazonSocialDAO _DAORazonSocial;
       

        
        private static readonly ILog Log = LogManager.GetLogger(typeof(VictoriaBusiness));
        /// <summary>
        /// Stores each injected DAO unchanged; no argument is checked for null here, so a null DAO
        /// fails only when a method first uses it.
        /// </summary>
        public VictoriaBusiness(IDAO.Service.IVictoriaDAO DAOVictoria, IDAO.DataBase.IUserDAO DAOUser, IDAO.DataBase.IFingerPrintDAO DAOFingerPrint, IDAO.DataBase.IAttendanceDAO DAOAttendance, IDAO.DataBase.IGroupDAO DAOGroup,IDAO.DataBase.ISupervisorDAO DAOSupervisor, IDAO.DataBase.IScheduleDAO DAOSchedule, IDAO.DataBase.IConfiguracionDAO DAOConfiguracion,IDAO.DataBase.IFailedPunchDAO DAOFailedPunch, IDAO.DataBase.IRazonSocialDAO DAORazonSocial)
        {
            this._DAOVictoria = DAOVictoria;
            this._DAOUser = DAOUser;
            this._DAOFingerPrint=DAOFingerPrint;
            this._DAOAttendanceDAO = DAOAttendance;
            this._DAOGroupDAO = DAOGroup;
            this._DAOSupervisor = DAOSupervisor;
            this._DAOSchedule = DAOSchedule;
            this._DAOConfiguracion = DAOConfiguracion;
            this._DAOFailedPunch = DAOFailedPunch;
            this._DAORazonSocial = DAORazonSocial;
        }

        /// <summary>
        /// MethodImplOptions.Synchronized locks on the instance, so this call waits for any other
        /// synchronized method on the same object to finish.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Boolean SynchronizeUsersAndGroups (string id)
        {
            Log.Info("syncusers And Groupssssssssssss" );
            try
            {
                Log.Info("DAOUSERFINDALL" );
                // Every local user code must parse as an int; a non-numeric code throws
                // FormatException, which the outer catch logs before returning false.
                List<String> listIds = this._DAOUser.FindAll().Select(uu => uu.Code).ToList();
                List<int> uniqueids = new List<int>();
                foreach (String code in listIds)
                {
                    uniqueids.Add(int.Parse(code));
                }
                Log.Info("daovictoriaGetAllDATA");
                // The first fetch passes false as its second argument and sends the numeric codes
                // of the local users.
                DataList list = _DAOVictoria.GetAllData(id, false, uniqueids);
                Log.Info("FINdaovictoriaGetAllDATA");
                List<Schedule> schedules = _DAOVictoria.getSchedule(id);
  
                ICollection<Group> groupsRemote = null;
                ICollection<User> usersRemote = null;
                ICollection<Supervisor> bossRemote = null;
                DeviceConfig deviceConfiguration = null;
                if (list != null)
                {
                    groupsRemote = list.Groups;
                    // Users are split by the tipoUsuario text: "usuario" rows become local users
                    // and "jefe" rows become supervisors; a row with any other value is dropped
                    // from both lists.
                    usersRemote = list.Users.Where(uu => uu.tipoUsuario == "usuario").ToList();
                    bossRemote = UserToBoss(list.Users.Where(uu => uu.tipoUsuario == "jefe").ToList());
                    deviceConfiguration = list.DeviceConfigurations;
                }
                
                ICollection<User> usersLocal = _DAOUser.FindAll();
                ICollection<Supervisor> bossLocal = _DAOSupervisor.FindAll();
               
                // FingerPrintAreRequired is true whenever the remote list has any user. So a
                // second fetch, with true as its second argument, runs whenever both the local and
                // the remote user lists are non-empty.
                if (usersLocal.Count > 0 && FingerPrintAreRequired(usersRemote, usersLocal))
                {
                    Log.Info("daovictoriaGetAllDATA Con Fingerprints Required");
                    // This time the codes come from the remote users of the first fetch, including
                    // the "jefe" rows, rather than from the local users.
                    listIds = list.Users.Select(uu => uu.Code).ToList();
                    uniqueids = new List<int>();
                    foreach (String code in listIds)
                    {
                        uniqueids.Add(int.Parse(code));
                    }
                    list = _DAOVictoria.GetAllData(id, true, uniqueids);

                    // If the second fetch returns null, the collections from the first fetch are
                    // kept and the sync goes on with them.
                    if (list != null)
                    {
                        groupsRemote = list.Groups;
                        usersRemote = list.Users.Where(uu => uu.tipoUsuario == "usuario").ToList();
                        bossRemote = UserToBoss(list.Users.Where(uu => uu.tipoUsuario == "jefe").ToList());
                        deviceConfiguration = list.DeviceConfigurations;
                    }
                   
                    Log.Info("daovictoriaGetAllDATA Con Fingerprints Required fin");
                }

              

                Log.Info("Voy en los grupos");
               
                
             #region Groups
                if (groupsRemote != null)
                {


                    // Only remote groups with no Equals match among the local non-local groups are
                    // written; for example, remote {A, B} against local {A} writes B alone.
                    ICollection<Group> groupsToUpdate = GetDifferentGroups(groupsRemote);
                    foreach (Group g in groupsToUpdate)
                    {
                        // Checked before each write, so a stop request leaves the groups already
                        // written in place and returns false.
                        if (!Syncronize)
                        {
                            return false;
                        }
                        _DAOGroupDAO.SynchronizeGroup(g);
                    }

                    // GetGroupsToDelete returns local groups that are missing from the remote
                    // list; the delete call runs only when at least one exists.
                    ICollection<Group> deleteGroups = GetGroupsToDelete(groupsRemote);
                    if (deleteGroups.Count > 0)
                    {
                        // Builds the codes of the remote groups that are not in deleteGroups, each
                        // wrapped in single quotes, and hands them to SynchronizeDeletedGroups.
                        List<String> groupsToDelete = groupsRemote.Where(g => !deleteGroups.Contains(g)).Select(g => "'" + g.Code + "'").ToList();
                        _DAOGroupDAO.SynchronizeDeletedGroups(groupsToDelete);
                    }
                }
                else
                {
                    // A null remote group collection passes an empty code list.
                    _DAOGroupDAO.SynchronizeDeletedGroups(new List<String>());
                }
             #endregion

              #region Users
                
                if (usersRemote != null)
                {
                    ICollection<User> usersToUpdate = GetDifferentUsers(usersRemote,usersLocal);
                    foreach (User u in usersToUpdate)
                    {
                        if (!Syncronize)
                        {
                            return false;
                        }
                        // Each changed user is written first, and then its RazonSocial is inserted
                        // when the lookup finds none or one with id 0, and updated otherwise.
                        _DAOUser.SynchronizeUser(u);

                        RazonSocial rz = _DAORazonSocial.Find(u.RazonSocial.RazonSocialId);
                        if (rz == null || rz.RazonSocialId == 0)
                        {
                            _DAORazonSocial.Insert(u.RazonSocial);
                        }
                        else
                        {
                            _DAORazonSocial.Update(u.RazonSocial);
                        }

                    }

                    // After any user changed, the quoted codes of all remote users are passed to
                    // SynchronizeDeletedUsers.
                    if (usersToUpdate.Count > 0)
                    {
                        List<String> userCodes = usersRemote.Select(u => "'" + u.Code + "'").ToList();
                        _DAOUser.SynchronizeDeletedUsers(userCodes);
                    }

                    // The same call is also made when some local user has no remote match on both
                    // Rut and Code, so it can run twice in one sync.
                    if (getListUserDisable(usersRemote, usersLocal).Count > 0)
                    {
                        List<String> userCodes = usersRemote.Select(u => "'" + u.Code + "'").ToList();
                        _DAOUser.SynchronizeDeletedUsers(userCodes);
                    }
                }
                else
                {
                    _DAOUser.SynchronizeDeletedUsers(new List<String>());
                }
             #endregion

              #region Boss
                if (bossRemote != null)
                {
                    // Supervisors are compared with Equals just as users are; only remote
                    // supervisors with no local match are written.
                    ICollection<Supervisor> supToUpdate = GetDifferentSup(bossRemote, bossLocal);
                    foreach (Supervisor u in supToUpdate)
                    {
                        if (!Syncronize)
                        {
                            return false;
                        }
                        _DAOSupervisor.SynchronizeSup(u);
                    }

                        // Unlike users and groups, the quoted Ruts of all remote supervisors are
                        // passed on every sync that has a remote supervisor list.
                        List<String> supervisorRuts = bossRemote.Select(u => "'" + u.Rut + "'").ToList();
                        _DAOSupervisor.SynchronizeDeletedSups(supervisorRuts);
                }
                else
                {
                    _DAOSupervisor.SynchronizeDeletedSups(new List<String>());
                }
             
              #endregion

                #region parameters
                if (deviceConfiguration != null)
                {
                    validateConfigParameters(deviceConfiguration);
                }
                #endregion

                // Schedules from the remote service are saved with 0 as the second argument on
                // every successful pass, whether or not anything else changed.
                _DAOSchedule.saveAttendance(schedules,0);

                // save identification mode
                try {
                    // Any exception here, including one caused by list being null, is swallowed so
                    // the sync still returns true.
                    _DAOConfiguracion.setIdentificationVerificationMode(list.VerificationMode);
                } catch { }

                // save way to validate punches by password
                try {
                    _DAOConfiguracion.setValidatePunchesByPassword(list.ValidatePunchesByPassword);
                } catch {
               }


                return true;
            }
            catch (Exception e)
            {                
                // Any exception in the steps above is logged and the method returns false; writes
                // already made to the local DAOs stay in place.
                Log.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Writes a setting only when its value is greater than zero; a value of zero or below
        /// leaves the stored setting as it is.
        /// </summary>
        private void validateConfigParameters(DeviceConfig deviceConfigurations)
        {

            if (deviceConfigurations.CLOSING_DEFAULT_CONFIG > 0)
            {
                _DAOConfiguracion.setCloseBehaviour(deviceConfigurations.CLOSING_DEFAULT_CONFIG);
                _DAOConfiguracion.setRememberSupervisor(1); //default parameter needed for closings work
            }
            if (deviceConfigurations.HAS_POS_INTEGRATION > 0)
            {
                _DAOConfiguracion.setHasPOSIntegration(deviceConfigurations.HAS_POS_INTEGRATION);
            }
        }

        /// <summary>
        /// Pushes fingerprints that are not yet synchronized. It always returns true, including
        /// when it stops early or an enrollment fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Boolean SynchronizeFingerPrint(int width, int height)
        {
            ICollection<User> users = _DAOFingerPrint.FindNotSynchronized();
            if (users == null || users.Count == 0)
            {
                return true;
            }

            foreach (User u in users)
            {
                if (!Syncronize)
                {
                    return true;
                }
                bool saveResult;

                // Only the first two prints of a user are sent, with null as the second when there
                // is one print; the width and height are passed through unchanged.
                if (u.FingerPrints.Count > 1)
                {
                    saveResult = this._DAOVictoria.SaveEnrollment(u.FingerPrints.ElementAt(0), u.FingerPrints.ElementAt(1), width, height);
                }
                else
                {
                    saveResult = this._DAOVictoria.SaveEnrollment(u.FingerPrints.ElementAt(0), null, width, height);
                }

                // When the save fails, the prints stay unsynchronized and are picked up again on
                // the next call.
                if (saveResult)
                {
                    foreach (FingerPrint f in u.FingerPrints)
                    {
                        // On success every print of the user is flagged synchronized and its
                        // ImageView is cleared before being saved locally.
                        f.Synchronized = SynchronizedConsts.SYNCHRONIZED_TRUE;
                        f.ImageView = null;
                        this._DAOFingerPrint.Save(f);
                    }                    
                }
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool SynchronizeAttendance()
        {
            // The constant is passed to Find to pick which attendance rows to send.
            ICollection<Attendance> attendances = this._DAOAttendanceDAO.Find(SystemConsts.ATTENDANCE_SYNCRONIZE_RECORD_NUMBER);

            if (attendances == null || attendances.Count == 0)
            {
                return true;
            }

            // The stop flag is checked once, before anything is sent, so a stop request during the
            // send does not interrupt it.
            if (!Syncronize)
            {
                return true;
            }

            // The device id is read from configuration and set on the remote DAO before each push,
            // because RegisterAttendance runs with the deviceId it holds.
            this._DAOVictoria.deviceId = _DAOConfiguracion.getDeviceID();

            // Local rows are deleted by their ids only after a successful send; after a failed
            // send they stay for the next call, and the method still returns true.
            if (this._DAOVictoria.RegisterAttendance(attendances))
            {
                List<String> listIds = attendances.Select(g => g.Id.ToString()).ToList();
                this._DAOAttendanceDAO.Delete(listIds);
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool SynchronizeFailedPunches()
        {
            // Follows the same pattern as SynchronizeAttendance: send all stored failed punches,
            // then clear them only on success.
            List<FailedPunch> failedPunches = this._DAOFailedPunch.getFailedPunches();

            if (failedPunches == null || failedPunches.Count == 0)
            {
                return true;
            }

            if (!Syncronize)
            {
                return true;
            }

            this._DAOVictoria.deviceId = _DAOConfiguracion.getDeviceID();

            // Max over p.Id is reached only with a non-empty list, since an empty or null list
            // returned earlier.
            if (this._DAOVictoria.RegisterFailedPunches(failedPunches))
            {
                // Only the failed punches sent are cleared; any added since the read stay.
                this._DAOFailedPunch.cleanFailedPunches(failedPunches.Max(p => p.Id));
            }
            return true;
        }
        /// <summary>
        /// Static, so the flag is shared by every instance; nothing shown sets it back to true, so
        /// after StopSynchronize every later loop and push returns early.
        /// </summary>
        private static Boolean Syncronize = true;
        /// <summary>
        /// Not synchronized, so it can be called while a synchronized method is running and takes
        /// effect at that method's next check of the flag.
        /// </summary>
        public void StopSynchronize()
        {
            Syncronize = false;
        }

        /// <summary>
        /// Fetches one user's fingerprints by Rut for the given device and stores the user locally
        /// together with that user's schedule.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SynchronizeUserFingerprint(string rut, string id)
        {
            // The device id is set on the remote DAO as well as passed to FindUserFingerPrints.
            this._DAOVictoria.deviceId = id;
            User remoteUser = this._DAOVictoria.FindUserFingerPrints(rut, id);


            if (remoteUser != null)
            {
                    // The fetched user is always given a new Group with code "LBG" before it is
                    // saved, whatever group it had.
                    Group group = new Group();
                    group.Code = "LBG";
                    remoteUser.Group = group;

                    this._DAOUser.SynchronizeUser(remoteUser);

                    List<Schedule> schedules = this._DAOVictoria.getUserSchedule(remoteUser.Rut);
                    // Convert.ToInt32 throws when Code is not numeric, so schedules are saved only
                    // for users whose code parses.
                    int userCode = Convert.ToInt32(remoteUser.Code);
                    // Uses 1 as the second argument, unlike the 0 passed during the full sync.
                    this._DAOSchedule.saveUserAttendance(schedules, 1, userCode);
            }
        }

        /// <summary>
        /// Reads the local groups itself through FindAllNotLocal. When either side is empty it
        /// returns groupsRemote as it is, which can be null or an empty collection.
        /// </summary>
        private ICollection<Group> GetDifferentGroups(ICollection<Group> groupsRemote)
        {
            ICollection<Group> groupsLocal = _DAOGroupDAO.FindAllNotLocal();
            if(groupsLocal == null || groupsLocal.Count==0)
            {
                return groupsRemote;
            }
            if(groupsRemote == null || groupsRemote.Count==0)
            {
                return groupsRemote;
            }

            ICollection<Group> differents = new List<Group>();


            foreach (Group remote in groupsRemote)
            {
                // The check uses Group.Equals, so which fields count as a change depends on that
                // override.
                if (groupsLocal.FirstOrDefault(x => x.Equals(remote)) == null) 
                {
                    differents.Add(remote);
                }
            }
            return differents;
       }
        /// <summary>
        /// Copies only Rut, password, gruposSupervisados and canMakeArtificialPunch from each user
        /// into a new Supervisor.
        /// </summary>
        private ICollection<Supervisor> UserToBoss(ICollection<User> bossRemote)
        {
            ICollection<Supervisor> supervisors = new List<Supervisor>();
            foreach (User remote in bossRemote)
            {
                   Supervisor sup = new Supervisor();
                   sup.Rut = remote.Rut;
                   sup.password = remote.password;
                   sup.groups = remote.gruposSupervisados;
                   sup.canMakeArtificialPunch = remote.canMakeArtificialPunch;
                   supervisors.Add(sup);
            }
            return supervisors;
        }
        /// <summary>
        /// Returns every remote supervisor when the local list is empty, and otherwise only those
        /// with no Equals match.
        /// </summary>
        private ICollection<Supervisor> GetDifferentSup(ICollection<Supervisor> bossRemote, ICollection<Supervisor> bossLocal)
        {
            
            if (bossLocal == null || bossLocal.Count == 0)
            {
                return bossRemote;
            }
            if (bossRemote == null || bossRemote.Count == 0)
            {
                return bossRemote;
            }

            ICollection<Supervisor> differents = new List<Supervisor>();


            foreach (Supervisor sup in bossRemote)
            {
                if (bossLocal.FirstOrDefault(x => x.Equals(sup)) == null)
                {
                    differents.Add(sup);
                }
            }
            return differents;
        }

        /// <summary>
        /// For example, remote {A, B, C} against local {A, B'}, where B' does not equal B, returns
        /// {B, C}; with no local users, all remote users are returned.
        /// </summary>
        private ICollection<User> GetDifferentUsers(ICollection<User> usersRemote, ICollection<User> usersLocal)
        {

            if (usersLocal == null || usersLocal.Count == 0)
            {
                return usersRemote;
            }
            if (usersRemote == null || usersRemote.Count == 0)
            {
                return usersRemote;
            }

            ICollection<User> differents = new List<User>();


            foreach (User u in usersRemote)
            {
                if (usersLocal.FirstOrDefault(x => x.Equals(u)) == null)
                {
                    differents.Add(u);
                }
            }
            return differents;
        }
        /// <summary>
        /// Only the remote list decides the result: it is true when that list has at least one
        /// user.
        /// </summary>
        private bool FingerPrintAreRequired(ICollection<User> usersRemote, ICollection<User> usersLocal)
        {

            if (usersRemote == null || usersRemote.Count == 0)
            {
                return false;
            }
                return true;
            
        }
     

        /// <summary>
        /// Returns local users with no remote user matching both Rut and Code. An empty remote list
        /// returns every local user, so any local user triggers the delete call; an empty local
        /// list returns that empty list.
        /// </summary>
        private ICollection<User> getListUserDisable( ICollection<User> usersRemote, ICollection<User> usersLocal  )
        {
            if (usersRemote == null || usersRemote.Count == 0)
            {
                return usersLocal;
            }
            if (usersLocal == null || usersLocal.Count == 0)
            {
                return usersLocal;
            }

            ICollection<User> usersDisable = new List<User>();

            foreach (User local in usersLocal)
            {

                User u = usersRemote.Where(x => x.Rut==local.Rut && x.Code == local.Code).FirstOrDefault();

                if (u == null)
                {
                    usersDisable.Add(local);
                }
            }
            return usersDisable;
        }


        /// <summary>
        /// Passes the device id straight to SincronizarHora and returns its time; any exception
        /// from it reaches the caller.
        /// </summary>
        public DateTime SynchronizeDateTime(string DeviceId)
        {
            return this._DAOVictoria.SincronizarHora(DeviceId);
        }

        /// <summary>
        /// Any exception from the remote call becomes null, so null means the value could not be
        /// read.
        /// </summary>
        public int? umbralDobleMarca(string codigoHuellero) {
            try {
                return   this._DAOVictoria.getUmbralDobleMarca(codigoHuellero);
            }
            catch (Exception) {
                return null;   
            }
        }

        /// <summary>
        /// Lists local groups that have no Equals match in the remote list; an empty list is
        /// returned when either side is empty, so nothing is deleted in that case.
        /// </summary>
        private ICollection<Group> GetGroupsToDelete(ICollection<Group> groupsRemote)
        {
            ICollection<Group> groupsLocal = _DAOGroupDAO.FindAllNotLocal();
            if (groupsLocal == null || groupsLocal.Count == 0 || groupsRemote == null || groupsRemote.Count == 0)
            {
                return new List<Group>();
            }

            ICollection<Group> differents = new List<Group>();


            foreach (Group local in groupsLocal)
            {
                if (groupsRemote.FirstOrDefault(x => x.Equals(local)) == null)
                {
                    differents.Add(local);
                }
            }

            return differents;
        }
    }
}
