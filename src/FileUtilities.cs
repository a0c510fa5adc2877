/*
 * Provides file-name helpers and a set of static wrappers over File and FileStream that first pass
 * the path to CheckFilePath. CheckFilePath compares the path against a list of application and
 * temp folders. For any path outside them it writes an audit entry to the event log. It records
 * rather than blocks, so each wrapper goes on to the same System.IO call whatever the check
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Text;

namespace BelveNex.Utilities.v11;

/// <summary>
/// Summary description for FileUtilities.
/// </summary>
public class FileUtilities
{


   #region Non-Static Methods
   /// <summary>
   /// Replaces each character listed by Path.GetInvalidFileNameChars with '_', one for one, so the
   /// length is unchanged. On Windows "a/b:c" becomes "a_b_c", and directory separators in a full
   /// path are replaced too.
   /// </summary>
   public string PurifyFileName(string OriginalFileName)
   {
      string sResults = string.Empty;
      char[] cFilters = OriginalFileName.ToCharArray();
      char[] cBadChars = Path.GetInvalidFileNameChars();

      foreach( char x in cFilters )
      {
         bool replace = false;

         foreach (char y in cBadChars)
         {
            if (x == y)
            {
               replace = true;
               break;
            }
         }

         if (replace)
            sResults += "_";
         else
            sResults += x;
      }

      return sResults;
   }

   /// <summary>
   /// Returns the name unchanged if no file exists there. Otherwise it inserts " (n)" before the
   /// extension, with n counting up from 1: if report.txt exists it tries report (1).txt, then
   /// report (2).txt, and so on. Only existence is checked; no file is created. A name with no
   /// extension gets the suffix at the end.
   /// </summary>
   public string NextUniqueFileName( string BaseFileName )
   {
      string sResults = string.Empty;

      // If the base file name doesn't exist, return it.
      if( !File.Exists( BaseFileName ) )
         sResults = BaseFileName;

      else
      {
         // We have a file we need to make a next unique filename for
         FileInfo Finf = new FileInfo( BaseFileName );
         string   Fext = Finf.Extension;
         
         string   FilWithoutExt = BaseFileName.Substring( 0, BaseFileName.Length - Fext.Length );
         
         int      i = 1;
         sResults = FilWithoutExt + " (" + i.ToString() + ")" + Fext;

         while( File.Exists( sResults ) )
         {
            i++;
            sResults = FilWithoutExt + " (" + i.ToString() + ")" + Fext;
         }
      }

            
      return sResults;
   }
   #endregion Non-Static Methods

   #region Static Methods

   /// <summary>
   /// Rebuilds the allowed-folder list on each call from InfoManager plus the system temp and
   /// common application data folders.
   /// </summary>
   private static bool CheckFilePath(string path)
   {
      // set of common folders to which we should always have access
      var paths = new List<string>();
      paths.Add(InfoManager.GetProductAppDataFolder());
      paths.Add(InfoManager.GetAgentPath());
      paths.Add(InfoManager.GetExePath());
      paths.Add(InfoManager.GetDefaultTaskCachePath());
      paths.Add(InfoManager.GetWorkflowDesignerCachePath());
      paths.Add(InfoManager.GetDefaultWFDDesktopUserPrefsPath());
      paths.Add(Path.GetTempPath());
      paths.Add(InfoManager.GetUsersTempPath());
      paths.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

      // we are ok if the path starts with any of these folders
      foreach (var allowedPath in paths)
         if (path.StartsWith(allowedPath))
            return true;

      // otherwise record the access in the event log
      var message = new StringBuilder();
      // A path passes if it begins with one of those folder strings exactly as written, using
      // case-sensitive StartsWith. Anything else is logged with its full path and gets false,
      // which the wrappers do not use.
      message.AppendLine("Record of file access by Belvenex:");
      message.AppendLine(path);
      // Audits paths outside the known folders as SuccessAudit under source "Belvenex".
      StringManager.GuardedWriteToEventLog("Belvenex", message.ToString(), EventLogEntryType.SuccessAudit);

      return false;
   }
   
   public static FileStream Open(string path, FileMode mode) {
      CheckFilePath(path);
      return File.Open(path, mode);
   }

   public static FileStream Open(string path, FileMode mode, FileAccess access) {
      CheckFilePath(path);
      return File.Open(path, mode, access);
   }

   public static FileStream Open(string path, FileMode mode, FileAccess access, FileShare share) {
      CheckFilePath(path);
      return File.Open(path, mode, access, share);
   }

   /// <summary>
   /// Takes FileSystemRights rather than FileAccess, so it builds the stream with the FileStream
   /// constructor instead of File.Open.
   /// </summary>
   public static FileStream Open(string path, FileMode mode, FileSystemRights rights, FileShare share, int buffersize, FileOptions options) {
      CheckFilePath(path);
      return new FileStream(path, mode, rights, share, buffersize, options);
   }
   
   public static FileStream OpenWrite(string path) {
      CheckFilePath(path);
      return File.OpenWrite(path);
   }

   public static FileStream OpenRead(string path) {
      CheckFilePath(path);
      return File.OpenRead(path);
   }
   
   public static FileStream Create(string path) {
      CheckFilePath(path);
      return File.Create(path);
   }

   public static void Delete(string path) {
      CheckFilePath(path);
      File.Delete(path);
   }
   
   public static void WriteAllText(string path, string contents) {
      CheckFilePath(path);
      File.WriteAllText(path, contents);
   }
   
   public static void WriteAllText(string path, string contents, Encoding encoding) {
      CheckFilePath(path);
      File.WriteAllText(path, contents, encoding);
   }
   
   public static void WriteAllBytes(string path, byte[] bytes) {
      CheckFilePath(path);
      File.WriteAllBytes(path, bytes);
   }
   
   public static byte[] ReadAllBytes(string path) {
      CheckFilePath(path);
      return File.ReadAllBytes(path);
   }
   
   public static string ReadAllText(string path) {
      CheckFilePath(path);
      return File.ReadAllText(path);
   }
   
   public static string ReadAllText(string path, Encoding encoding) {
      CheckFilePath(path);
      return File.ReadAllText(path, encoding);
   }
   
   /// <summary>
   /// The path check runs when this method is called, while the lines themselves are read lazily as
   /// the result is enumerated.
   /// </summary>
   public static IEnumerable<string> ReadLines(string path) {
      CheckFilePath(path);
      return File.ReadLines(path);
   }
   
   public static string[] ReadAllLines(string path) {
      CheckFilePath(path);
      return File.ReadAllLines(path);
   }
   
   public static string[] ReadAllLines(string path, Encoding encoding) {
      CheckFilePath(path);
      return File.ReadAllLines(path, encoding);
   }
   #endregion Static Methods
}
