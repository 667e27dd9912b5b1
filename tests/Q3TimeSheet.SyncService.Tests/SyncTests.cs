using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Q3TimeSheet.SyncService.Tests
{
    /// <summary>
    /// Runs the program and SyncManager/APICaller against the service stand-in in stubs/.
    /// One class, so the tests that share the stand-in's port run one at a time.
    /// </summary>
    public class SyncTests
    {
        private static readonly string BinFolder = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Runs the exe from the test bin folder under mono with standard output redirected. Each
        /// non-null line is added under a lock, because the event fires on another thread while the
        /// test thread reads the list.
        /// </summary>
        private static Process Mono(string exe, string workFolder, List<string> output)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(BinFolder, exe) + "\"")
            {
                WorkingDirectory = workFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            var process = new Process { StartInfo = info };
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            return process;
        }

        /// <summary>
        /// Starts the stand-in, runs the action and returns the request lines that the stand-in printed.
        /// </summary>
        private static List<string> WithService(Action action)
        {
            var output = new List<string>();
            using (Process service = Mono("TimesheetService.exe", BinFolder, output))
            {
                for (int i = 0; i < 100 && !output.Any(); i++) Thread.Sleep(100);
                try
                {
                    action();
                    Thread.Sleep(300);
                }
                finally
                {
                    service.Kill();
                    service.WaitForExit();
                }
            }
            // Skip(1) drops the first printed line, which is the listening line once startup was
            // seen, leaving one line per request.
            lock (output) return output.Skip(1).ToList();
        }

        /// <summary>
        /// Runs the exe in a new working folder and returns the name and text of its log file.
        /// </summary>
        private static Tuple<string, string> RunProgram()
        {
            string workFolder = NewWorkFolder();
            Assert.Equal(0, ExitCode(workFolder));
            // Single() fails the test unless exactly one log file was written.
            string log = Directory.GetFiles(Path.Combine(workFolder, "Logs")).Single();
            return Tuple.Create(Path.GetFileName(log), File.ReadAllText(log));
        }

        private static string NewWorkFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        private static int ExitCode(string workFolder)
        {
            using (Process program = Mono("Q3TimeSheet.SyncService.exe", workFolder, new List<string>()))
            {
                // Fails the test if the program runs for more than 60 s; ExitCode is read only
                // after the exit.
                Assert.True(program.WaitForExit(60000));
                return program.ExitCode;
            }
        }

        private static readonly string[] Steps = { "New User Syncing", "Update User Syncing", "INSERT USER APPROVED LEAVE DATA FROM INTERANET" };

        [Fact]
        public void ScheduledRunSyncsTheThreeStepsInOrder()
        {
            // The hour is taken both before and after the run, so a run that crosses an hour still
            // passes: with 13 before and 14 after, a name holding 14 is accepted.
            int hourBefore = DateTime.Now.Hour;
            Tuple<string, string> log = null;
            List<string> requests = WithService(() => log = RunProgram());

            Assert.Equal(new[]
            {
                "GET /api/SyncMasterData/SyncNewUserDataFromInteranet",
                "GET /api/SyncMasterData/SyncModifiedUserDataFromInteranet",
                "GET /api/SyncMasterData/SyncUserLeaveDataFromInteranet",
            }, requests);
            foreach (string step in Steps)
            {
                // Between a step's START and END markers only dashes and whitespace may appear, so
                // no exception was logged for that step.
                Assert.Matches(step + " +<< +START[-\\s]+" + step + " +<< +END", log.Item2);
            }
            Assert.DoesNotContain("Exception Details", log.Item2);
            // the hour in the name is on the 24-hour clock
            int hour = int.Parse(log.Item1.Split('_')[3]);
            Assert.True(hour == hourBefore || hour == DateTime.Now.Hour, log.Item1);
        }

        [Fact]
        public void FailingStepIsLoggedAndTheNextStepStillRuns()
        {
            string log = RunProgram().Item2;

            foreach (string step in Steps)
            {
                Assert.Matches(step + " +<< +START-+\\s+-+Exception Details[\\s\\S]+?Message: .*ConnectFailure[\\s\\S]+?TargetSite: [\\s\\S]+?" + step + " +<< +END", log);
            }

            // a file where the log folder should be: no log can be written, and the scheduler hears of it
            string blocked = NewWorkFolder();
            // A file named Logs takes the place of the log folder, so no log can be written.
            File.WriteAllText(Path.Combine(blocked, "Logs"), "");
            Assert.Equal(1, ExitCode(blocked));
        }

        [Fact]
        public void TeamWorkSyncsReachTheirRoutes()
        {
            List<string> requests = WithService(() =>
            {
                SyncManager.SyncProject();
                SyncManager.SyncProjectTask();
                SyncManager.SyncProjectPeople();
            });

            Assert.Equal(new[]
            {
                "GET /api/SyncMasterData/SyncProjects",
                "GET /api/SyncMasterData/SyncLatestProjectTask",
                "GET /api/SyncMasterData/SyncProjectPeople",
            }, requests);
        }

        [Fact]
        public void PostCallerSendsTheRequestAsJsonAndReadsTheReply()
        {
            bool entity = false;
            List<string> requests = WithService(() =>
                entity = APICaller.APIAnonymousPostCaller<object, bool>(API.SyncTeamWorkAPI.SyncProjectPeople, new { ProjectId = 7 }).Entity);

            Assert.True(entity);
            Assert.Equal(new[] { "POST /api/SyncMasterData/SyncProjectPeople {\"ProjectId\":7}" }, requests);
        }
    }
}
