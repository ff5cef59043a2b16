/*
 * Checks the dependency container. After DependencyFactory.Init, each interface in the theory must
 * resolve to an object whose full type name is the listed class. An interface with no registration
 * must come back as null rather than throwing.
 */
using System;
using ContainerFacade;
using IBusiness;
using IDAO.Biometric;
using IDAO.DataBase;
using IDAO.Service;
using Xunit;

namespace Tests
{
    public class ContainerTests
    {
        [Theory]
        [InlineData(typeof(IVictoriaBusiness), "Business.Impl.VictoriaBusiness")]
        [InlineData(typeof(IVictoriaDAO), "DAO.Service.Impl.VictoriaDAO")]
        [InlineData(typeof(IReaderDAO), "DAO.Biometric.UareU.ReaderDAO")]
        [InlineData(typeof(IDataBaseDAO), "DAO.DataBase.SQLite.DataBaseDAO")]
        [InlineData(typeof(IUserDAO), "DAO.DataBase.SQLite.UserDAO")]
        [InlineData(typeof(IFingerPrintDAO), "DAO.DataBase.SQLite.FingerPrintDAO")]
        [InlineData(typeof(IAttendanceDAO), "DAO.DataBase.SQLite.AttendanceDAO")]
        [InlineData(typeof(IAttendancePosDAO), "DAO.DataBase.SQLite.AttendancePosDAO")]
        [InlineData(typeof(IGroupDAO), "DAO.DataBase.SQLite.GroupDAO")]
        [InlineData(typeof(ISupervisorDAO), "DAO.DataBase.SQLite.SupervisorDAO")]
        [InlineData(typeof(IScheduleDAO), "DAO.DataBase.SQLite.ScheduleDAO")]
        [InlineData(typeof(IConfiguracionDAO), "DAO.DataBase.SQLite.ConfiguracionDAO")]
        [InlineData(typeof(IFailedPunchDAO), "DAO.DataBase.SQLite.FailedPunchDAO")]
        [InlineData(typeof(IRazonSocialDAO), "DAO.DataBase.SQLite.RazonSocialDAO")]
        public void ResolvesEachRegisteredInterfaceToItsClass(Type contract, string implementation)
        {
            DependencyFactory.Init();
            // Resolve is generic while the contract arrives as a Type, so the method is fetched by
            // reflection, closed over the contract and invoked as a static call with no arguments.
            object resolved = typeof(DependencyFactory).GetMethod("Resolve").MakeGenericMethod(contract).Invoke(null, null);
            Assert.Equal(implementation, resolved.GetType().FullName);
        }

        [Fact]
        public void UnregisteredTypeResolvesToNull()
        {
            Assert.Null(DependencyFactory.Resolve<IConfiguracionBusiness>());
        }
    }
}
