// Stand-in for VTSoft.Utility, an outside utility library that no package registry serves: only the
// members this module calls, written from their callers. It is built into the site's bin dll.
using System.Web;

namespace VTSoft.Utility
{
    public static class WebHelper
    {
        /// <summary>
        /// The query-string value name as an int, else defaultValue.
        /// </summary>
        public static int GetIntParam(HttpRequest request, string name, int defaultValue)
        {
            int value;
            return int.TryParse(request.QueryString[name], out value) ? value : defaultValue;
        }

        public static string GetIPAddress()
        {
            return HttpContext.Current.Request.UserHostAddress;
        }

        public static string GetRawUrl()
        {
            return HttpContext.Current.Request.RawUrl;
        }
    }
}
