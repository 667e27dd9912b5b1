using System.Linq;
using Q3DevTeamWork.Common;

namespace Q3TimeSheet.SyncService
{
    public class SyncManager
    {
        /// <summary>
        /// Sync Projects from TeamWork to Timesheet
        /// </summary>
        public static void SyncProject()
        {
            // Entity is read but never checked, so a false or failed reply does not raise an
            // exception and is not logged as an error.
            var result = APICaller.APIAnonymousGetCaller<bool>(API.SyncTeamWorkAPI.SyncProjects).Entity;
        }

        /// <summary>
        /// Sync ProjectTask from TeamWork to Timesheet
        /// </summary>
        public static void SyncProjectTask()
        {
            var result = APICaller.APIAnonymousGetCaller<bool>(API.SyncTeamWorkAPI.SyncProjectTask).Entity;
        }

        /// <summary>
        /// Sync ProjectPeople from TeamWork to Timesheet
        /// </summary>
        public static void SyncProjectPeople()
        {
            var result = APICaller.APIAnonymousGetCaller<bool>(API.SyncTeamWorkAPI.SyncProjectPeople).Entity;
        }

        /// <summary>
        /// Sync NEW User from Interanet to Timesheet
        /// </summary>
        public static void SyncNewUserDataFromInteranet()
        {
            // Only an exception from the HTTP helper or from reading Entity reaches the catch in
            // Main; a false result counts as a normal step.
            var result = APICaller.APIAnonymousGetCaller<bool>(API.SyncTeamWorkAPI.SyncNewUserDataFromInteranet).Entity;
        }

        /// <summary>
        /// Sync Modified User Data from Interanet to Timesheet
        /// </summary>
        public static void SyncModifiedUserDataFromInteranet()
        {
            var result = APICaller.APIAnonymousGetCaller<bool>(API.SyncTeamWorkAPI.SyncModifiedUserDataFromInteranet).Entity;
        }

        /// <summary>
        /// Sync User Leave Data From Interanet to Timesheet..
        /// </summary>
        public static void SyncUserLeaveDataFromInteranet()
        {
            var result = APICaller.APIAnonymousGetCaller<bool>(API.SyncTeamWorkAPI.SyncUserLeaveDataFromInteranet).Entity;
        }
    }
}
