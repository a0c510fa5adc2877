/*
 * Holds a list of error actions, each a type plus a semicolon-separated parameter string, and
 * converts that list to and from XML attributes on a single element. AddNodesByString reads the
 * root element's attributes of an XML string into nodes. AddToXmlElement joins the nodes of each
 * type back into one attribute per type. GetAttributeString and GetAttributeStringArray render
 * those attributes as text through a throwaway element. SeperateParameters is the shared splitter,
 * used both when parsing and when ErrorActionNode builds its display text, and both classes are
 * exposed to COM with fixed GUIDs and auto-dual interfaces.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using System.Text;

namespace BelveNex.Utilities.v11;

/// <summary>
/// One error action: a type and its parameter string. Several values are joined with ';', and a
/// literal ";;" stays inside a single value when SeperateParameters splits the string.
/// </summary>
[ClassInterface( ClassInterfaceType.AutoDual )]
[ComVisible( true )]
[GuidAttribute( "BEFB7278-1447-4D22-9992-B6A3BF50E531" )]
public class ErrorActionNode
{
   /// <summary>
   /// Stores the parameters as given. Unlike the ParameterString setter, this constructor does not
   /// turn line breaks into spaces.
   /// </summary>
   public                        ErrorActionNode( ErrorActionType NewType , string NewParameters )
   {
      m_Type            = NewType;
      m_ParameterString = NewParameters;
   }

   /// <summary>
   /// A public parameterless constructor lets COM clients create the object. Type starts as
   /// Undefined and the parameter string as null until they are set.
   /// </summary>
   public ErrorActionNode() {}

   private ErrorActionType       m_Type      = ErrorActionType.Undefined;
   public ErrorActionType
                                 Type  
   {
      get
      {
         return m_Type;
      }

      set
      {
         m_Type = value;
      }
   }

   string                        m_ParameterString;

   public string
                                 ParameterString  
   {
      get
      {
         return m_ParameterString;
      }

      set
      {
         // Line breaks of each style become single spaces, with "\r\n" handled first so a Windows
         // line break yields one space rather than two. A null value throws here.
         m_ParameterString = value.Replace("\r\n"," ");
         m_ParameterString = m_ParameterString.Replace("\r"," ");
         m_ParameterString = m_ParameterString.Replace("\n"," ");
      }
   }

   /// <summary>
   /// Splits the current parameter string with the same rules the list parser uses, for example
   /// "a;b" gives ["a", "b"].
   /// </summary>
   public string[]               ParametersAsArray()
   {
      return ErrorActionList.SeperateParameters(m_ParameterString);
   }

   /// <summary>
   /// Returns an empty string instead of throwing when the parameter string held fewer values than
   /// the format needs. For example, "x" on a SetVariable node prints its second value as blank.
   /// </summary>
   private static string GetParameterValue(string[] parts, int index)
   {
      if(index >= parts.Length)
         return string.Empty;
      else
         return parts[index];
   }

   /// <summary>
   /// Builds a localized one-line description by placing the first one or two parameters into the
   /// resource format for the node's type. Undefined or any other type gives an empty string. Any
   /// exception is swallowed and also yields an empty string, such as a null parameter string
   /// reaching SeperateParameters.
   /// </summary>
   public string                 GetTextDescription()
   {
      string   Results = string.Empty;
      try
      {
         string[] Parameters = ErrorActionList.SeperateParameters(m_ParameterString);
         switch (m_Type)
         {
            case ErrorActionType.StartTask:
               Results = string.Format(Resources.ERRACTION_STARTANOTHERTASK, GetParameterValue(Parameters,0));
               break;
            case ErrorActionType.SetVariable:
               Results = string.Format(Resources.ERRACTION_SETVARIABLE, GetParameterValue(Parameters,0), GetParameterValue(Parameters,1));
               break;
            case ErrorActionType.SendEmail:
               Results = string.Format(Resources.ERRACTION_SENDEMAIL, GetParameterValue(Parameters,0), GetParameterValue(Parameters,1));
               break;
            case ErrorActionType.SendSMSMessage:
               Results = string.Format(Resources.ERRACTION_SENDSMSMESSAGE, GetParameterValue(Parameters,0));
               break;
            case ErrorActionType.SendSNMPTrap :
               Results = string.Format(Resources.ERRACTION_SENDSNMPTRAP, GetParameterValue(Parameters,0), GetParameterValue(Parameters,1));
               break;
            case ErrorActionType.PlaySound :
               Results = string.Format(Resources.ERRACTION_PLAYSOUND, GetParameterValue(Parameters,0));
               break;
            case ErrorActionType.WriteToAMLog:
               Results = string.Format(Resources.ERRACTION_WRITETOAMLOG, GetParameterValue(Parameters,0));
               break;
            case ErrorActionType.WriteToEventLog:
               Results = string.Format(Resources.ERRACTION_WRITETOEVENTLOG, GetParameterValue(Parameters,0));
               break;
            default:
               Results = string.Empty;
               break;
         }
      }
      catch
      {
      }
      return Results;
   }
}

/// <summary>
/// Ordered list of ErrorActionNode objects and its XML attribute form. Nodes keep their relative
/// order within each type when written back out.
/// </summary>
[ClassInterface( ClassInterfaceType.AutoDual )]
[ComVisible( true )]
[GuidAttribute( "1CE33AAE-28AD-47B0-AE8B-873ADEB276AC" )]
public class ErrorActionList
{
   /// <summary>
   /// Hidden from COM because generic types cannot be exposed there. COM clients work through Add,
   /// GetNodeAt, RemoveNodeAt, ClearNodes and NodeCount instead.
   /// </summary>
   [ComVisible( false )]
   public List<ErrorActionNode>
                 ErrorActions;
   
   public        ErrorActionList()
   {
      ErrorActions = new List<ErrorActionNode>();
   }
   
   public void   CreateAndAddNode( ErrorActionType NewType , string NewParameters )
   {
      var Node = new ErrorActionNode( NewType , NewParameters );
      ErrorActions.Add( Node );
   }
   
   /// <summary>
   /// Each attribute on the root element maps to action nodes. A parse error stops the load
   /// silently, keeping the nodes added before it.
   /// </summary>
   public void   AddNodesByString( string ErrorActionString )
   {
      try
      {
         XmlDocument TempDoc = new XmlDocument();
         // With no resolver, external resources named by the XML, such as an external DTD, are not
         // loaded.
         TempDoc.XmlResolver = null;
         TempDoc.LoadXml( ErrorActionString );

         if ( TempDoc != null )
         {
            XmlElement DataElem = TempDoc.DocumentElement;
            if ( DataElem != null )
            {
               XmlAttributeCollection Attrs = DataElem.Attributes;
               // Attributes are handled in document order, and each one's nodes are appended after
               // those already in the list. The list is not cleared first, and attributes with
               // unknown names add nothing.
               for ( int i = 0 ; i < Attrs.Count ; i++ )
               {
                  XmlNode Node = Attrs.Item(i);
                  // Every value is split up front, so an empty value gives one empty part; for
                  // AM_RUNTASK that adds a StartTask node with an empty parameter.
                  string[] parts = SeperateParameters(Node.Value);
                                 
                                 
                  // Names match ignoring case, so am_runtask is read the same way.
                  if ( "AM_RUNTASK".Equals( Node.Name , StringComparison.InvariantCultureIgnoreCase ) )
                  {
                     for (int p = 0; p < parts.Length; p++)
                        CreateAndAddNode(ErrorActionType.StartTask, parts[p]);
                  }
                  else if ( "AM_SETVAR".Equals( Node.Name , StringComparison.InvariantCultureIgnoreCase ) )
                  {
                     // Values are read in pairs, name then value; an unpaired last item is skipped.
                     for (int p = 0; p + 1 < parts.Length; p++)
                     {
                        // Example: AM_SETVAR="x;1;y;2;z" makes nodes "x;1" and "y;2", and z is
                        // dropped.
                        CreateAndAddNode(ErrorActionType.SetVariable, parts[p] + ";" + parts[p + 1]);
                        p++;   // Extra increment to skip a step
                     }
                  }
                  else if ( "AM_EMAILTO".Equals( Node.Name , StringComparison.InvariantCultureIgnoreCase ) )
                  {
                     // Construct Email storage format string
                     // ToAddress;FromAddress
                     string EmailFrom = "belvenex@mydomain.com";   // The default
                     // The sender comes from a separate AM_EMAILFROM attribute, looked up by exact
                     // name rather than ignoring case; that attribute matches no branch itself.
                     // Each address becomes a SendEmail node stored as "to;from", the same pair
                     // form AM_EMAIL holds. AddToXmlElement writes these back under AM_EMAIL.
                     XmlNode EmailNode = Attrs.GetNamedItem("AM_EMAILFROM");
                     if( EmailNode != null )
                     {
                        if (EmailNode.Value!=string.Empty)
                           EmailFrom = EmailNode.Value;
                     }

                     for (int p = 0; p < parts.Length; p++)
                        CreateAndAddNode(ErrorActionType.SendEmail, parts[p] + ";" + EmailFrom);
                  }
                  else if ( "AM_EMAIL".Equals( Node.Name , StringComparison.InvariantCultureIgnoreCase ) )
                  {
                     // Read in to/from pairs like AM_SETVAR, so "a;b;c" gives one node "a;b".
                     for (int p = 0; p + 1 < parts.Length; p++)
                     {
                        CreateAndAddNode(ErrorActionType.SendEmail, parts[p] + ";" + parts[p + 1]);
                        p++;
                     }
                  }
                  else if ( "AM_SMS".Equals( Node.Name , StringComparison.InvariantCultureIgnoreCase ) )
                  {
                     for (int p = 0; p < parts.Length; p++)
                        CreateAndAddNode(ErrorActionType.SendSMSMessage, parts[p]);
                  }
                  else if ( "AM_SNMPTRAP".Equals( Node.Name , StringComparison.InvariantCultureIgnoreCase ) )
                  {
                     // Paired the same way, two values per trap node.
                     for (int p = 0; p + 1 < parts.Length; p++)
                     {
                        CreateAndAddNode(ErrorActionType.SendSNMPTrap, parts[p] + ";" + parts[p + 1]);
                        p++;
                     }
                  }
                  else if ( "AM_WRITETOEVENTLOG".Equals( Node.Name , StringComparison.InvariantCultureIgnoreCase ) )
                  {
                     for (int p = 0; p < parts.Length; p++)
                        CreateAndAddNode(ErrorActionType.WriteToEventLog, parts[p]);
                  }
                  else if ( "AM_WRITETOAMLOG".Equals( Node.Name , StringComparison.InvariantCultureIgnoreCase ) )
                  {
                     for (int p = 0; p < parts.Length; p++)
                        CreateAndAddNode(ErrorActionType.WriteToAMLog, parts[p]);
                  }
                  else if ( "AM_PLAYSOUND".Equals( Node.Name , StringComparison.InvariantCultureIgnoreCase ) )
                  {
                     for (int p = 0; p < parts.Length; p++)
                        CreateAndAddNode(ErrorActionType.PlaySound, parts[p]);
                  }
               }
            }
         }
      }
      catch (Exception){}
   }

   /// <summary>
   /// Appends the node as is, with no type check. Undefined nodes stay in the list but are skipped
   /// by AddToXmlElement.
   /// </summary>
   public void Add( ErrorActionNode NodeToAdd )
   {
      ErrorActions.Add( NodeToAdd );
   }   
   
   /// <summary>
   /// Index is zero-based. An index outside 0 to NodeCount()-1 throws ArgumentOutOfRangeException
   /// from the list, as RemoveNodeAt does too.
   /// </summary>
   public  ErrorActionNode GetNodeAt( int NodeIndex )
   {
      return ErrorActions[ NodeIndex ];
   }
   
   public  void   RemoveNodeAt( int NodeIndex )
   {
      ErrorActions.RemoveAt( NodeIndex );
   }
   
   public  void   ClearNodes( )
   {
      ErrorActions.Clear( );
   }

   public int 	NodeCount()
   {
      return ErrorActions.Count;
   }
   
   #region Dynamic Attribute Management
   /******************************************************************************
   Dynamic Attribute Typing functions
   
      AddToXmlElement - Takes a given element and adds attribute/value pairs based 
                        on the structure of the current list
                        
      GetAttributeString - Returns a string in the form attr1="val1" attr2="val2" etc.
   ******************************************************************************/
   public void    AddToXmlElement( XmlElement ElementToAddTo )
   {
      // Collects each type's ParameterString values into one ';'-joined string. For example, two
      // SetVariable nodes "a;1" and "b;2" become AM_SETVAR="a;1;b;2", which AddNodesByString reads
      // back as the same two pairs.
      ErrorActionNode Node;
      string RunTasks     = string.Empty;
      string SetVars      = string.Empty;
      string EmailTos     = string.Empty;
      string SMS          = string.Empty;
      string SNMPTraps    = string.Empty;
      string WriteEventLog= string.Empty;
      string WriteAMLog   = string.Empty;
      string PlaySound    = string.Empty;

      for (int i = 0; i < ErrorActions.Count; i++)
      {
         Node = ErrorActions[i];
         switch (Node.Type)
         {
            case ErrorActionType.Undefined :
               // Don't add Undefined nodes 
               break;
            case ErrorActionType.StartTask :
               // A separator is added only once the accumulator is non-empty, so a node with an
               // empty parameter string contributes nothing: nodes "" then "x" give "x".
               if (RunTasks != string.Empty)
                  RunTasks += ";";
               RunTasks += Node.ParameterString;
               break;
            case ErrorActionType.SetVariable :
               if (SetVars != string.Empty)
                  SetVars += ";";
               SetVars += Node.ParameterString;
               break;
            // Nodes parsed from AM_EMAILTO and from AM_EMAIL both land here and are written as
            // AM_EMAIL pairs.
            case ErrorActionType.SendEmail :
               if (EmailTos != string.Empty)
                  EmailTos += ";";
               EmailTos += Node.ParameterString;
               break;
            case ErrorActionType.SendSMSMessage :
               if (SMS != string.Empty)
                  SMS += ";";
               SMS += Node.ParameterString;
               break;
            case ErrorActionType.SendSNMPTrap :
               if (SNMPTraps != string.Empty)
                  SNMPTraps += ";";
               SNMPTraps += Node.ParameterString;
               break;
            case ErrorActionType.WriteToEventLog :
               if (WriteEventLog != string.Empty)
                  WriteEventLog += ";";
               WriteEventLog += Node.ParameterString;
               break;
            case ErrorActionType.WriteToAMLog :
               if (WriteAMLog != string.Empty)
                  WriteAMLog += ";";
               WriteAMLog += Node.ParameterString;
               break;
            case ErrorActionType.PlaySound :
               if (PlaySound != string.Empty)
                  PlaySound += ";";
               PlaySound += Node.ParameterString;
               break;
            default :
               break;
         }
      }

      // Types with no values get no attribute. SetAttribute replaces any attribute of the same
      // name already on the element, and attributes are added in this fixed order, which the two
      // string methods below keep.
      if (RunTasks != string.Empty)
         ElementToAddTo.SetAttribute( "AM_RUNTASK", RunTasks );
      if (SetVars != string.Empty)
         ElementToAddTo.SetAttribute( "AM_SETVAR", SetVars );
      if (EmailTos != string.Empty)
         ElementToAddTo.SetAttribute( "AM_EMAIL", EmailTos );
      if (SMS != string.Empty)
         ElementToAddTo.SetAttribute( "AM_SMS", SMS );
      if (SNMPTraps != string.Empty)
         ElementToAddTo.SetAttribute( "AM_SNMPTRAP", SNMPTraps);
      if (WriteEventLog != string.Empty)
         ElementToAddTo.SetAttribute( "AM_WRITETOEVENTLOG", WriteEventLog );
      if (WriteAMLog != string.Empty)
         ElementToAddTo.SetAttribute( "AM_WRITETOAMLOG", WriteAMLog );
      if (PlaySound != string.Empty)
         ElementToAddTo.SetAttribute( "AM_PLAYSOUND", PlaySound );
   }
   
   /// <summary>
   /// Returns one "name=value" entry per attribute AddToXmlElement would write, in that order, with
   /// no quotes or escaping. An empty list gives an empty array.
   /// </summary>
   public string[] GetAttributeStringArray()
   {
      string   element;
      int      i = 0;

      // Create a dummy element to stuff attributes into
      XmlDocument ParentDoc = new XmlDocument();
      // The element is never attached to the document; it only serves as a container for
      // SetAttribute.
      XmlElement HolderElem = ParentDoc.CreateElement( "HolderXML" );
      AddToXmlElement( HolderElem );
      
      // Put the world back together
      string[] retval = new string[HolderElem.Attributes.Count];
      
      foreach ( XmlAttribute attr in HolderElem.Attributes )
      {
         element = attr.Name;
         element += "=";
         element += attr.Value;
         retval[i] = element;
         i++;
      }
      
      return retval;
   }
   
   /// <summary>
   /// Values are XML-escaped and put between quotes. Leaves a trailing space.
   /// </summary>
   public string GetAttributeString()
   {
      StringBuilder   WorkSB = new StringBuilder();
      
      // Create a dummy element to stuff attributes into
      XmlDocument ParentDoc = new XmlDocument();
      XmlElement HolderElem = ParentDoc.CreateElement( "HolderXML" );
      AddToXmlElement( HolderElem );
      
      // Put the world back together
      foreach ( XmlAttribute attr in HolderElem.Attributes )
      {
         WorkSB.Append(attr.Name);
         WorkSB.Append("=\"");
         // Escape turns characters such as <, & and " into entities, so the result can sit inside
         // a start tag and be parsed back by AddNodesByString.
         WorkSB.Append(System.Security.SecurityElement.Escape(attr.Value));
         WorkSB.Append("\" ");
      }
      
      return WorkSB.ToString();
   }

   public static string[] SeperateParameters(string ParameterString)
   {
      // Escape the escape character for seperators
      ParameterString = ParameterString.Replace( ";;", "\u0008" );
      
      // Split result at the seperator character
      string[] retval = ParameterString.Split( ';' );

      // Restore the escape character
      for (int i=0; i < retval.Length; i++)
         retval[i] = retval[i].Replace( "\u0008", ";;" );

      return retval;
   }
   #endregion Dynamic Attribute Management
}
