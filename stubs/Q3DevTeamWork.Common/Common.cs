// Replacement for the shared library Q3DevTeamWork.Common, which is not in the repo: only the
// members that Q3TimeSheet.SyncService calls.
using System.Configuration;
using System.Net;
using Newtonsoft.Json;

namespace Q3DevTeamWork.Common
{
    /// <summary>
    /// Reply of an API call
    /// </summary>
    /// <typeparam name="T">The type of the reply.</typeparam>
    public class ResponseData<T>
    {
        /// <summary>
        /// The JSON reply, read into T
        /// </summary>
        public T Entity { get; set; }
    }
}

namespace Q3DevTeamWork.Common.Constants
{
    public static class AppConstants
    {
        /// <summary>
        /// Base URL of the timesheet web service, from the APIBASEURL setting
        /// </summary>
        public static readonly string APIBASEURL = ConfigurationManager.AppSettings["APIBASEURL"];
    }
}

namespace Q3DevTeamWork.Common.HTTPClient
{
    public static class ResilienceHttp
    {
        /// <summary>
        /// HTTP GET on the URL; a refused connection or a non-success status throws a WebException.
        /// The callers pass empty token strings, which this replacement leaves unused.
        /// </summary>
        public static ResponseData<T> ToGetAPI<T>(string url, string token, string tokenType)
        {
            using (var client = new WebClient())
            {
                return Read<T>(client.DownloadString(url));
            }
        }

        /// <summary>
        /// HTTP POST of the request as a JSON body; errors as for ToGetAPI.
        /// </summary>
        public static ResponseData<TResponse> ToPostAPI<TRequest, TResponse>(string url, TRequest request, string token, string tokenType)
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return Read<TResponse>(client.UploadString(url, JsonConvert.SerializeObject(request)));
            }
        }

        private static ResponseData<T> Read<T>(string json)
        {
            return new ResponseData<T> { Entity = JsonConvert.DeserializeObject<T>(json) };
        }
    }
}
