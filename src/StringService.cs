/*
 * Implements IStringManager by forwarding every member, arguments and result unchanged, to the
 * static StringManager. Code that holds the interface therefore reaches the same logic as direct
 * static calls. No state is kept here and nothing is caught, so any exception from StringManager
 * reaches the caller as is.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace BelveNex.Utilities.v11;


public class StringService : IStringManager
{
   public string             GetUniqueTempDirectory()
   {
      return StringManager.GetUniqueTempDirectory();
   }

   public string             GetUniqueFileName( string thePath, string fileExtension )
   {
      return StringManager.GetUniqueFileName( thePath, fileExtension );
   }

   public string             GetPath( string pathAndFilename )
   {
      return StringManager.GetPath( pathAndFilename );
   }

   public string             GetFilename( string pathAndFilename )
   {
      return StringManager.GetFilename( pathAndFilename );
   }

   public string             GetHostname( string hostnameAndPort )
   {
      return StringManager.GetHostname( hostnameAndPort );
   }

   public int                GetPort( string hostnameAndPort )
   {
      return StringManager.GetPort( hostnameAndPort );
   }

   /// <summary>
   /// maxlength is unsigned, so a negative length cannot be passed through this member.
   /// </summary>
   public string             MakeEllipsedString( string input , uint maxlength )
   {
      return StringManager.MakeEllipsedString( input , maxlength );
   }

   public bool      ValidateConstructName( string constructName )
   {
      return StringManager.ValidateConstructName( constructName );
   }

   public string    ConstructBuildNumberString()
   {
      return StringManager.ConstructBuildNumberString();
   }

   public bool      IsValidConstantName( string constantName )
   {
      return StringManager.IsValidConstantName( constantName );
   }

   public bool      ValidateFilename( string filename )
   {
      return StringManager.ValidateFilename( filename );
   }

   /// <summary>
   /// Callers using an IStringManager reference get the allowInitialUnderscores default from the
   /// interface's declaration, not from this one. C# takes optional values from the static type at
   /// the call site.
   /// </summary>
   public bool      IsValidVariableName( string variableName , bool allowInitialUnderscores = false )
   {
      return StringManager.IsValidVariableName( variableName , allowInitialUnderscores );
   }

   public string    ConvertConstructNameToFileName( string constructName )
   {
      return StringManager.ConvertConstructNameToFileName( constructName );
   }

   public string    ConvertFileNameToConstructName( string fileName )
   {
      return StringManager.ConvertFileNameToConstructName( fileName );
   }

   public string    ConvertEscToHTML( string input )
   {
      return StringManager.ConvertEscToHTML( input );
   }

   public string    ConvertHTMLToEsc( string input )
   {
      return StringManager.ConvertHTMLToEsc( input );
   }

   public DateTime  ConvertStringToDateTime( string dateTimeToConvert )
   {
      return StringManager.ConvertStringToDateTime( dateTimeToConvert );
   }

   /// <summary>
   /// Parses a time alone, in the form ConvertTimeToString writes.
   /// </summary>
   public DateTime   ConvertStringToTime( string dateTimeToConvert )
   {
      return StringManager.ConvertStringToTime( dateTimeToConvert );
   }

   public string    ConvertDateTimeToString( DateTime dateTimeToConvert )
   {
      return StringManager.ConvertDateTimeToString( dateTimeToConvert );
   }

   public string    ConvertTimeToString( DateTime dateTimeToConvert )
   {
      return StringManager.ConvertTimeToString( dateTimeToConvert );
   }

   public string    FormatAsISO8601( DateTime timeStamp )
   {
      return StringManager.FormatAsISO8601( timeStamp );
   }

   public string    CalcSignature( string actionName , string timeStamp , string password )
   {
      return StringManager.CalcSignature( actionName , timeStamp , password );
   }

   /// <summary>
   /// FileUtilities.CheckFilePath writes its audit entries through the same
   /// StringManager.GuardedWriteToEventLog.
   /// </summary>
   public void      GuardedWriteToEventLog( string source , string message , EventLogEntryType type )
   {
      StringManager.GuardedWriteToEventLog( source , message , type );
   }

   public void      GuardedWriteToInternalLog( string source , string message )
   {
      StringManager.GuardedWriteToInternalLog( source , message );
   }

   public string    FocusString( string input , int index , string focus )
   {
      return StringManager.FocusString( input , index , focus );
   }

   public void      ReadLanguageSettingFile()
   {
      StringManager.ReadLanguageSettingFile();
   }

   /// <summary>
   /// T is inferred from defaultValue, and the same T is passed on to StringManager.StringToEnum.
   /// </summary>
   public T         StringToEnum<T>( string value , T defaultValue )
   {
      return StringManager.StringToEnum( value , defaultValue );
   }

   public string    UppercaseFirst( string s )
   {
      return StringManager.UppercaseFirst( s );
   }

   /// <summary>
   /// Reads StringManager.OrdinalIgnoreCase on every access rather than holding a copy.
   /// </summary>
   public StringComparison
                    OrdinalIgnoreCase => StringManager.OrdinalIgnoreCase;

   public string    WildcardToRegexB( string wildcard )
   {
      return StringManager.WildcardToRegexB( wildcard );
   }

   public string    MakeSafeFilename( string filename , char replaceChar )
   {
      return StringManager.MakeSafeFilename( filename , replaceChar );
   }

   public string    EscapeStringForCSV( string value )
   {
      return StringManager.EscapeStringForCSV( value );
   }

   public void      EscapeAndAddValue( StringBuilder theStringBuilder , string value )
   {
      StringManager.EscapeAndAddValue( theStringBuilder , value );
   }

   /// <summary>
   /// The out flag is set by StringManager and passed straight through to the caller.
   /// </summary>
   public string    PurifyOdbcConnectionString( string connectionString, out bool isOdbcConnectionString )
   {
      return StringManager.PurifyOdbcConnectionString( connectionString , out isOdbcConnectionString );
   }

   public string    GetFormedConnectionString( int dataStoreType , string server , string database , string user , string password )
   {
      return StringManager.GetFormedConnectionString( dataStoreType , server , database , user , password );
   }

   public string    DecryptWithMostAdvanced( string CryptedString )
   {
      return StringManager.DecryptWithMostAdvanced( CryptedString );  
   }
}
