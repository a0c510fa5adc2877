/*
 * Example program that prints the CRC and SHA256 checksums of the file named by its first
 * argument. If a second argument is given, it also parses that argument as error actions and
 * prints what each action does. Without arguments it prints usage and returns exit code 2.
 */
using System;
using BelveNex.Utilities.v11;
using BelveNex.Utilities.v11.Checksum;

/// <summary>
/// Prints a file's CRC and SHA256 checksums, then the descriptions of an error-action string.
/// </summary>
class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: BelveNex.Utilities.Example.exe FILE [ERROR-ACTIONS]");
            return 2;
        }

        Console.WriteLine("CRC:    " + Checksum.GetFileChecksum(args[0], ChecksumTypes.CRC));
        Console.WriteLine("SHA256: " + Checksum.GetFileChecksum(args[0], ChecksumTypes.SHA256));

        if (args.Length > 1)
        {
            var actions = new ErrorActionList();
            // The argument must be an XML element whose AM_ attributes hold the actions.
            actions.AddNodesByString(args[1]);
            foreach (ErrorActionNode action in actions.ErrorActions)
                Console.WriteLine(action.GetTextDescription());
        }
        return 0;
    }
}
