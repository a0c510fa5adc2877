using System;
using System.IO;

namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// Works out the product's folders and files from the constants of InfoManagerConstants. The
    /// folders lie beneath CommonApplicationData; the program's own files lie beside this assembly.
    /// </summary>
    public class InfoManager : InfoManagerConstants
    {
        /// <summary>Public field, set by the hosting program when it is the enterprise edition.</summary>
        public static bool IsBPA = false;

        /// <summary>Public field, set by the hosting program when the enterprise server is installed.</summary>
        public static bool IsBPAServerInstalled = false;

        private static string CommonAppData => Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        /// <summary>
        /// The folder of this assembly, ending with a separator so a file name can be appended.
        /// </summary>
        public static string GetExePath()
        {
            return Path.GetDirectoryName(typeof(InfoManager).Assembly.Location) + Path.DirectorySeparatorChar;
        }

        public static string GetHelpFileName()
        {
            return (IsBPA ? PRODUCT_NAME_BPA : PRODUCT_NAME_BELVENEX) + ".chm";
        }

        public static string GetUsersTempPath()
        {
            return Path.GetTempPath();
        }

        /// <summary>
        /// The internal log lies in the user's temp folder, which always exists.
        /// </summary>
        public static string GetInternalLogFilePath()
        {
            return Path.Combine(GetUsersTempPath(), SERVICE_NAME_BELVENEX + " Internal.log");
        }

        public static string GetLanguageFilePath()
        {
            return GetExePath() + "Language.conf";
        }

        public static string GetProductAppDataFolder()
        {
            return Path.Combine(CommonAppData, ProductFolderPath);
        }

        public static string GetBPAAppDataPath()
        {
            return Path.Combine(CommonAppData, BPAFolderPath);
        }

        public static string GetBelveNexAppDataPath()
        {
            return Path.Combine(CommonAppData, BelveNexFolderPath);
        }

        public static string GetAgentPath()
        {
            return Path.Combine(CommonAppData, AgentFolderPath);
        }

        public static string GetDefaultTaskCachePath()
        {
            return Path.Combine(GetProductAppDataFolder(), "Task Cache");
        }

        public static string GetWorkflowDesignerCachePath()
        {
            return Path.Combine(CommonAppData, DEFAULT_WORKFLOWDESIGNER_CACHE_PATH);
        }

        public static string GetDefaultWFDDesktopUserPrefsPath()
        {
            return Path.Combine(CommonAppData, DEFAULT_DESKTOPUSERPREFS_PATH + DEFAULT_WFDDESKTOPUSERPREFS_NAME);
        }
    }
}
