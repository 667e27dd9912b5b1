// Stand-in for the timesheet web service, which can't be had here: it answers each
// SyncMasterData route with the JSON value true, any other path with 404, and prints one line a
// request (method, path and the body of a POST).
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace TimesheetService
{
    class Program
    {
        private static readonly string[] Routes =
        {
            "SyncMasterData/SyncProjects",
            "SyncMasterData/SyncLatestProjectTask",
            "SyncMasterData/SyncProjectPeople",
            "SyncMasterData/SyncNewUserDataFromInteranet",
            "SyncMasterData/SyncModifiedUserDataFromInteranet",
            "SyncMasterData/SyncUserLeaveDataFromInteranet",
        };

        static void Main(string[] args)
        {
            string baseUrl = ConfigurationManager.AppSettings["APIBASEURL"];
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            Console.WriteLine("Listening on " + baseUrl);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                HttpListenerRequest request = context.Request;
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                Console.WriteLine((request.HttpMethod + " " + request.Url.AbsolutePath + " " + body).TrimEnd());

                string route = request.Url.AbsolutePath.Substring(new Uri(baseUrl).AbsolutePath.Length);
                bool known = Array.IndexOf(Routes, route) >= 0 && (request.HttpMethod == "GET" || request.HttpMethod == "POST");
                context.Response.StatusCode = known ? 200 : 404;
                context.Response.ContentType = "application/json";
                byte[] reply = Encoding.UTF8.GetBytes(known ? "true" : "");
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }
    }
}
