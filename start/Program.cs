/*
 * The start program: it plays the host's part (there is no COM here). Each command creates the
 * real classes of one part and calls them in the order the host does, printing what they return.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

public static partial class Program
{
    const string Usage = "usage: start keyvault <vault uri> <client id> <client secret> <text>\n"
        + "       start nas <uid>...\n"
        + "       start facebook <app id> <text> <text>\n"
        + "       start twitter <consumer key> <consumer secret> <text> <text>\n"
        + "       start gmail <caption> <language>...\n"
        + "       start drive <index>...\n"
        + "       start imap <language id> <min emails> <contacts cutoff> <email cutoff>";

    public static int Main(string[] args)
    {
        switch (args.FirstOrDefault())
        {
            case "keyvault" when args.Length == 5:
                return KeyVault(args[1], args[2], args[3], args[4]);
            case "facebook" when args.Length == 4:
                return FaceBook(args[1], args[2], args[3]);
            case "twitter" when args.Length == 5:
                return Twitter(args[1], args[2], args[3], args[4]);
            case "gmail" when args.Length > 2:
                return Gmail(args[1], args.Skip(2).ToArray());
            case "drive" when args.Length > 1:
                return Drive(args.Skip(1).Select(int.Parse).ToArray());
            case "imap" when args.Length == 5:
                return Imap(ushort.Parse(args[1]), int.Parse(args[2]), DateTime.Parse(args[3]), DateTime.Parse(args[4]));
            case "nas":
                return Nas(args.Skip(1).Select(int.Parse).ToList());
        }
        Console.Error.WriteLine(Usage);
        return 2;
    }

    /// Writes an object as the service does, through its DataContract.
    static string ToXml(object value)
    {
        var text = new StringBuilder();
        using (var writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
        {
            new DataContractSerializer(value.GetType()).WriteObject(writer, value);
        }
        return text.ToString();
    }
}
