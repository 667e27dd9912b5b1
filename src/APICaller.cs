using Q3DevTeamWork.Common;
using Q3DevTeamWork.Common.HTTPClient;

namespace Q3TimeSheet.SyncService
{
    public class APICaller
    {
        /// <summary>
        /// Call API method - Post type
        /// </summary>
        /// <typeparam name="TRequest">The type of the request.</typeparam>
        /// <typeparam name="TResponse">The type of the response.</typeparam>
        /// <param name="url">The URL.</param>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public static ResponseData<TResponse> APIAnonymousPostCaller<TRequest, TResponse>(string url, TRequest request)
        {
            // The relative path is appended to the configured base address with no separator
            // added, so exactly one side must carry the slash between them.
            url = Q3DevTeamWork.Common.Constants.AppConstants.APIBASEURL + url;
            // Both empty strings go to the shared HTTP helper unchanged; the result, including any
            // failure it reports, is handed back as is.
            return ResilienceHttp.ToPostAPI<TRequest, TResponse>(url, request, "", "");
        }

        /// <summary>
        /// Calling API method - Get type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url">The URL.</param>
        /// <returns></returns>
        public static ResponseData<T> APIAnonymousGetCaller<T>(string url)
        {
            // Same concatenation rule as the POST caller: relative path plus base, nothing
            // inserted between.
            url = Q3DevTeamWork.Common.Constants.AppConstants.APIBASEURL + url;
            return ResilienceHttp.ToGetAPI<T>(url, "", "");
        }
    }
}
