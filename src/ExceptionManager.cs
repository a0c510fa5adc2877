/*
 * Reports exceptions by writing their full text as Error entries to the Windows Application event
 * log. The HandleException overloads also show that text in a message box. Overloads without a
 * source use a process-wide default that SetEventSourceToAgent can switch. Every path swallows its
 * own failures, so callers never see an exception from reporting one.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace BelveNex.Utilities.v11;

/// <summary>
/// Summary description for ExceptionManager.
/// </summary>
public class ExceptionManager
{
   /// <summary>
   /// Changes the default source for every later source-less call in the process; it is the only
   /// member that changes it.
   /// </summary>
   public static     void  SetEventSourceToAgent()
   {
      EVENTLOG_SOURCE = BPATS_EVENTLOG_SOURCE;
   }
   #region Event Log Names
   const string EVENTLOG = "Application";
   public const string SMC_EVENTLOG_SOURCE = "Belvenex Management Console 2022";
   public const string WFD_EVENTLOG_SOURCE = "Belvenex WFD 2022";
   public const string CE_EVENTLOG_SOURCE = "Belvenex Config Editor 2022";
   public const string EXECSERVER_EVENTLOG_SOURCE = "Belvenex Execution Server 2022";
   public const string MANSERVER_EVENTLOG_SOURCE = "Belvenex Management Server 2022";
   public const string AMTA_EVENTLOG_SOURCE = "Belvenex Task Administrator 2022";
   public const string AMTS_EVENTLOG_SOURCE = "Belvenex 2022";
   public const string BPATS_EVENTLOG_SOURCE = "Belvenex Enterprise 2022 Agent";
   public const string BELVENEX_LICENSING_EVENTLOG_SOURCE = "Belvenex Licensing 2022";
   public const string AMTB_EVENTLOG_SOURCE = "Belvenex Task Builder 2022";
   public const string RECORDER_EVENTLOG_SOURCE = "Belvenex Recorder 2022";
   #endregion Event Log Names

   #region Static Methods
   /// <summary>
   /// Always logs; the message box appears only when ShowMessageBox is true.
   /// </summary>
   public static void HandleException( Exception theException, bool ShowMessageBox )
   {
      ExceptionManager.HandleException( ExceptionManager.EVENTLOG_SOURCE,
                                        theException,
                                        ShowMessageBox );
   }

   public static void HandleException( string EventLog_Source, Exception theException, bool ShowMessageBox )
   {
      try
      {
         //Write the exception out to the log.
         ExceptionManager.HandleServerException( EventLog_Source, theException );
         if( ShowMessageBox )
         {
            //This will Generate a Message Box to the DIsplay
            MessageBox.Show(theException.ToString());
         }
      }
      catch (Exception){}
   }

   public static void HandleException( Exception theException )
   {
      ExceptionManager.HandleException( ExceptionManager.EVENTLOG_SOURCE,
                                        theException );
   }

   /// <summary>
   /// Unlike the overload with a flag, this one always shows the message box. A failure while
   /// logging is swallowed inside HandleServerException, so the box still appears; a failure
   /// showing the box is swallowed here.
   /// </summary>
   public static void HandleException( string EventLog_Source, Exception theException )
   {
      try
      {
         //Write the exception out to the log.
         ExceptionManager.HandleServerException(EventLog_Source, theException);

         //This will Generate a Message Box to the DIsplay
         MessageBox.Show(theException.ToString());
      }
      catch (Exception){}
   }


   public static void HandleServerException( Exception theException )
   {
      ExceptionManager.HandleServerException( ExceptionManager.EVENTLOG_SOURCE,
                                              theException );
   }

   /// <summary>
   /// Registers the source under the Application log the first time it is seen, then writes the
   /// exception's ToString text, stack trace included, as an Error entry. Checking and creating a
   /// source can need administrative rights, and any failure drops the entry silently.
   /// </summary>
   public static void HandleServerException( string EventLog_Source, Exception theException )
   {
      //Write the exception out to the log.
      try
      {
         if (!EventLog.SourceExists(EventLog_Source))
            EventLog.CreateEventSource(EventLog_Source, EVENTLOG);

         EventLog.WriteEntry(EventLog_Source, theException.ToString(), EventLogEntryType.Error);

         
      }
      catch (Exception){}
   }
   #endregion Static Methods

   /// <summary>
   /// Mutable static default read by the source-less overloads.
   /// </summary>
   private static string      EVENTLOG_SOURCE = "Belvenex Enterprise 2022";
}
