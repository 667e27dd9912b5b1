using System;
using System.IO;
using System.Web.Configuration;

namespace Q3TimeSheet.SyncService
{
    class Program
    {   
        //log file path
        public static readonly string LOG_FILE_PATH = WebConfigurationManager.AppSettings["LogFilePath"];
        /// <summary>
        /// Runs the three steps in a fixed order: new users, then changed users, then approved
        /// leave. Each step has its own try/catch, so one failing step still lets the next run.
        /// </summary>
        static void Main(string[] args)
        {   
            //create log file name based on current date and time
            string logFileName = DateTime.Now.ToString("MM_dd_yyyy_HH_mm") + "_Log.txt";
            // The outer catch takes a missing setting, a bad path or an unwritable folder; it
            // reports the error and ends the process with a failure code for the scheduler.
            try
            {
                if (!Directory.Exists(LOG_FILE_PATH))
                {
                    Directory.CreateDirectory(LOG_FILE_PATH);
                }

                // The file goes inside the folder, whether or not the setting ends with a separator.
                string path = Path.Combine(LOG_FILE_PATH, logFileName);

                //if log file not exist then create new log file in the specified folder path
                if (!File.Exists(path))
                {
                    // Dispose closes the handle straight away; otherwise the open stream would
                    // block AppendText below.
                    File.Create(path).Dispose();
                }

                // Appending keeps earlier output when two runs fall in the same minute.
                using (StreamWriter sw = File.AppendText(path))
                {
                   
                    sw.WriteLine("----------------------------New User Syncing << START----------------------------");
                    try
                    {
                        SyncManager.SyncNewUserDataFromInteranet();
                    }
                    catch (Exception ex)
                    {
                        // Only the time and exception details are written here; the END marker
                        // after it is written whether or not the step failed.
                        sw.WriteLine("-----------Exception Details on  " + DateTime.Now.ToString() + "-----------------");
                        sw.WriteLine(WriteErrorMessage(ex));
                    }
                    sw.WriteLine("----------------------------New User Syncing << END----------------------------");
                    sw.WriteLine(Environment.NewLine + "-----------------------------------------------------------------------------" + Environment.NewLine);
                    sw.WriteLine("----------------------------Update User Syncing << START----------------------------");
                    try
                    {
                        SyncManager.SyncModifiedUserDataFromInteranet();
                    }
                    catch (Exception ex)
                    {
                        sw.WriteLine("-----------Exception Details on  " + DateTime.Now.ToString() + "-----------------");
                        sw.WriteLine(WriteErrorMessage(ex));
                    }
                    sw.WriteLine("----------------------------Update User Syncing << END----------------------------");
                    sw.WriteLine(Environment.NewLine + "-----------------------------------------------------------------------------" + Environment.NewLine);
                    sw.WriteLine("----------------------------INSERT USER APPROVED LEAVE DATA FROM INTERANET  << START----------------------------");
                    try
                    {
                        SyncManager.SyncUserLeaveDataFromInteranet();
                    }
                    catch (Exception ex)
                    {
                        sw.WriteLine("-----------Exception Details on  " + DateTime.Now.ToString() + "-----------------");
                        sw.WriteLine(WriteErrorMessage(ex));
                    }

                    sw.WriteLine("----------------------------INSERT USER APPROVED LEAVE DATA FROM INTERANET  <<  END----------------------------");
                    sw.WriteLine(Environment.NewLine + "-----------------------------------------------------------------------------" + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                Environment.ExitCode = 1;
            }
        }


        /// <summary>
        /// Write Error Message to the Log File
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <returns></returns>
        private static string WriteErrorMessage(Exception ex)
        {
            string excepionDetails = string.Empty;
            excepionDetails += Environment.NewLine;
            excepionDetails += "-----------------------------------------------------------";
            excepionDetails += Environment.NewLine;
            excepionDetails += string.Format("Message: {0}", ex.Message);
            excepionDetails += Environment.NewLine;
            excepionDetails += string.Format("StackTrace: {0}", ex.StackTrace);
            excepionDetails += Environment.NewLine;
            excepionDetails += string.Format("Source: {0}", ex.Source);
            excepionDetails += Environment.NewLine;
            // TargetSite can be null, for example on an exception that was never thrown, and then
            // this line throws inside the catch block, which skips the later steps.
            excepionDetails += string.Format("TargetSite: {0}", ex.TargetSite.ToString());
            excepionDetails += Environment.NewLine;
            excepionDetails += "-----------------------------------------------------------";
            return excepionDetails;
        }
    }
}
