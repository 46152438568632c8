/*
 * Called at application start; its registration method has an empty body and changes nothing.
 */
using System.Web;
using System.Web.UI;

namespace LorbeVel
{
    internal static class AuthConfig
    {
        public static void RegisterOpenAuth()
        {
        }
    }
}
