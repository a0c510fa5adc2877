using System;
using System.Diagnostics;
using System.Text;

namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// This mixes path, name validation, date, logging, CSV and connection string helpers.
    /// DecryptWithMostAdvanced also appears in IEncryptionManager.
    /// </summary>
    public interface IStringManager
    {
        string GetUniqueTempDirectory();

        string GetUniqueFileName(string thePath, string fileExtension);

        string GetPath(string pathAndFilename);

        string GetFilename(string pathAndFilename);

        string GetHostname(string hostnameAndPort);

        /// <summary>
        /// The port comes back as an int, split from the same "host:port" text that GetHostname
        /// reads.
        /// </summary>
        int GetPort(string hostnameAndPort);

        /// <summary>
        /// This function will take a string and, if necessary, add an ellipse to the end of the string
        /// if the string length is over a certain value.
        /// </summary>
        /// <param name="input">The string to test</param>
        /// <param name="maxlength">The maximum string length</param>
        /// <returns>The input string as it was, or with an ellipse if the string was longer than maxlength</returns>
        string MakeEllipsedString(string input, uint maxlength);

        /// <summary>
        /// This will return true if constructName is a valid name for a construct
        /// </summary>
        /// <param name="constructName"></param>
        /// <returns></returns>
        bool ValidateConstructName(string constructName);

        /// <summary>
        /// This will return a string that contains the current BelveNex build number
        /// </summary>
        /// <returns></returns>
        string ConstructBuildNumberString();

        /// <summary>
        /// This will return true if constantName is a valid name for a constant
        /// </summary>
        /// <param name="constantName"></param>
        /// <returns></returns>
        bool IsValidConstantName(string constantName);

        /// <summary>
        /// This will return true if filename is a valid filename
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        bool ValidateFilename(string filename);

        /// <summary>
        /// This will return true if variableName is a valid name for a variable
        /// </summary>
        /// <param name="variableName"></param>
        /// <returns></returns>
        bool IsValidVariableName(string variableName, bool allowInitialUnderscores = false);

        /// <summary>
        /// This will convert a construct name to a filename (to which no extension has been added)
        /// </summary>
        /// <param name="constructName"></param>
        /// <returns></returns>
        string ConvertConstructNameToFileName(string constructName);

        /// <summary>
        /// This will convert a construct filename (to which no extension has been added) to a name
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        string ConvertFileNameToConstructName(string fileName);

        /// <summary>
        /// This will convert a string with HTML encoded escape sequences into a string with the escape sequences UTF-8 encoded
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        string ConvertEscToHTML(string input);

        /// <summary>
        /// This will convert a string with UTF-8 encoded escape sequences into a string with the escape sequences HTML encoded
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        string ConvertHTMLToEsc(string input);

        DateTime ConvertStringToDateTime(string dateTimeToConvert);

        DateTime ConvertStringToTime(string dateTimeToConvert);

        string ConvertDateTimeToString(DateTime dateTimeToConvert);

        string ConvertTimeToString(DateTime dateTimeToConvert);

        /// <summary>
        /// The output follows the ISO 8601 date and time format, unlike ConvertDateTimeToString.
        /// </summary>
        string FormatAsISO8601(DateTime timeStamp);

        string CalcSignature(string actionName, string timeStamp, string password);

        void GuardedWriteToEventLog(String source, String message, EventLogEntryType type);

        void GuardedWriteToInternalLog(String source, String message);

        string FocusString(string input, int index, string focus);

        /// <summary>
        /// This will read the Language.conf file and cache the result in a static variable
        /// </summary>
        /// <returns></returns>
        void ReadLanguageSettingFile();

        T StringToEnum<T>(string value, T defaultValue);

        string UppercaseFirst(string s);
        /// <summary>
        /// This exposes StringComparison.OrdinalIgnoreCase so that callers compare names without
        /// culture rules.
        /// </summary>
        StringComparison OrdinalIgnoreCase { get; }

        string WildcardToRegexB(string wildcard);

        String MakeSafeFilename(String filename, Char replaceChar);

        string EscapeStringForCSV(string value);

        void EscapeAndAddValue(StringBuilder theStringBuilder, string value);

        /// <summary>
        /// The out flag reports whether the input was recognised as an ODBC connection string,
        /// alongside the rewritten string.
        /// </summary>
        string PurifyOdbcConnectionString(string connectionString, out bool isOdbcConnectionString);
        string GetFormedConnectionString(int dataStoreType, string server, string database, string user, string password);

        string DecryptWithMostAdvanced(String CryptedString);


    }
}
