/*
 * Static string helpers. MapToRebexProxyType does its own small mapping, and the rest forward
 * unchanged to StringManager, the same targets StringService reaches through IStringManager.
 */
using System;
using System.Text;

namespace BelveNex.Utilities.v11;

/// <summary>
/// Summary description for StringUtilities.
/// </summary>
public class StringUtilities
{
   #region Static Methods

   /// <summary>
   /// Maps "http" in any letter case to "httpconnect" and returns every other value unchanged, null
   /// included. ToLower uses the current culture.
   /// </summary>
   public static string MapToRebexProxyType( string value )
   {
      if( value?.ToLower() == "http" )
      {
         value = "httpconnect";
      }

      return value;
   }

   public static T StringToEnum<T>( string value, T defaultValue )
   {
      return StringManager.StringToEnum( value , defaultValue );
   }

   
   public static string UppercaseFirst( string s )
   {
      return StringManager.UppercaseFirst( s );
   }

   /// <summary>
   /// Evaluated from StringManager on each access.
   /// </summary>
   public static StringComparison OrdinalIgnoreCase => StringManager.OrdinalIgnoreCase;

   public static string WildcardToRegexB( string wildcard )
   {
      return StringManager.WildcardToRegexB( wildcard );
   }

   public static string MakeSafeFilename( string filename, char replaceChar )
   {
      return StringManager.MakeSafeFilename( filename , replaceChar );
   }

   /// <summary>
   /// Escapes a string for use in CSV format
   /// </summary>
   /// <param name="Value">The string to sanitize for CSV output</param>
   public static string EscapeStringForCSV( string Value )
   {
      return StringManager.EscapeStringForCSV( Value );
   }

   public static void EscapeAndAddValue( StringBuilder theStringBuilder , string Value )
   {
      StringManager.EscapeAndAddValue( theStringBuilder , Value );
   }

   public static string PurifyOdbcConnectionString( string ConnectionString, out bool IsOdbcConnectionString )
   {
      return StringManager.PurifyOdbcConnectionString( ConnectionString , out IsOdbcConnectionString );
   }

   #endregion Static Methods

}
