/*
 * Holds a username, password and app id as shared, writable static strings.
 */
using ValraTix;

namespace Sample
{
    class ConfigClass
    {
        public static string Username = "<username>";
        public static string Password = "<password>";
        public static string AppId = "<app-id>";
    }

}
