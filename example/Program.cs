// Plays the game's and the engine's part: dotnet run --project example -- <baseUrl> <apiKey> <command> [args]
using System;

using GarsaTia;

using RSG;

using UnityEngine;

public static class Program
{
    /// <summary>
    /// Needs at least three arguments, and report needs six; each command reads only the indexes it
    /// uses, and a shorter args array throws IndexOutOfRangeException before any request is made.
    /// </summary>
    public static void Main(string[] args)
    {
        // BASE_URL and API_KEY are static, so every DormeRex instance shares these values.
        DormeRex.BASE_URL = args[0];
        DormeRex.API_KEY = args[1];
        var dormeRex = new DormeRex();
        switch (args[2])
        {
            case "country": Print(dormeRex.IsCountrySupported()); break;
            case "add": Print(dormeRex.AddOfferToWallet(args[3])); break;
            case "list": Print(dormeRex.GetWalletList(1, 0, 0)); break;
            case "count": Print(dormeRex.GetOfferCount()); break;
            case "delete": Print(dormeRex.DeleteOfferFromWallet(args[3])); break;
            case "redeem": Print(dormeRex.RedeemOffer(args[3], false, 0, 0)); break;
            case "options": Print(dormeRex.GetOfferIssueOptions(args[3])); break;
            // int.Parse throws FormatException if args[4], the issueOptionType, is not a whole
            // number.
            case "report": Print(dormeRex.ReportOfferIssue(args[3], int.Parse(args[4]), args[5])); break;
            default: Console.WriteLine("Unknown command: " + args[2]); break;
        }
    }

    static void Print<T>(Promise<T> promise)
    {
        // Prints the resolved value as JSON, or Error: followed by the rejection's message.
        promise.Done(result => Console.WriteLine(JsonUtility.ToJson(result)),
                     error => Console.WriteLine("Error: " + error.Message));
    }
}
