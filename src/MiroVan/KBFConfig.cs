/*
 * Holds the application's settings as public fields of a wwAppConfiguration subclass, each
 * initializer giving that setting's default value.
 */
using Westwind.Tools;

namespace MiroVan
{
    public class KBFConfig : wwAppConfiguration
    {
        public string KBFUserPwd = "welcome";
        public string LastUser = "guest";
        public string BackupFolder = "Backup";
        public string DataFolder = "Data";
        public string DatabaseDir = "";
        public bool ShowHome = true;
    }
}
