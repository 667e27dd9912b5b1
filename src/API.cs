using System.Linq;
using System.Threading.Tasks;

namespace Q3TimeSheet.SyncService
{
    /// <summary>
    /// Relative paths for the sync controller on the timesheet web service; APICaller puts the
    /// configured base URL in front of each one.
    /// </summary>
    public static class API
    {
        public static class SyncTeamWorkAPI
        {
            /// <summary>
            /// Sync Projects
            /// </summary>
            public static string SyncProjects
            {
                get
                {
                    return "SyncMasterData/SyncProjects";
                }
            }

            /// <summary>
            /// Sync Projects Task
            /// </summary>
            public static string SyncProjectTask
            {
                get
                {
                    // This path differs from the property name (SyncLatestProjectTask), so keep
                    // the string as it is when renaming.
                    return "SyncMasterData/SyncLatestProjectTask";
                }
            }

            /// <summary>
            /// Sync Project People
            /// </summary>
            public static string SyncProjectPeople
            {
                get
                {
                    return "SyncMasterData/SyncProjectPeople";
                }
            }

            /// <summary>
            /// sync new user details from interanet to time sheet
            /// </summary>
            public static string SyncNewUserDataFromInteranet
            {
                get
                {
                    // These paths spell the name with "Interanet"; they have to match the service
                    // routes letter for letter, so the spelling must stay unless the service
                    // changes too.
                    return "SyncMasterData/SyncNewUserDataFromInteranet";
                }
            }

            /// <summary>
            /// sync modified user details from interenet to timesheet 
            /// </summary> 
            public static string SyncModifiedUserDataFromInteranet
            {
                get
                {
                    return "SyncMasterData/SyncModifiedUserDataFromInteranet";
                }
            }

            /// <summary>
            /// Sync User Leave Data From Interenet to Timesheet DB 
            /// </summary>
            public static string SyncUserLeaveDataFromInteranet
            {
                get { return "SyncMasterData/SyncUserLeaveDataFromInteranet"; }
            }
        }
    }
}
