// Stand-in for the GarsaTia rewards server, which cannot be had here: wallets are kept in memory,
// a wallet per deviceUuid, and each call is answered as WalletAPI and SupportedCountryAPI read it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class RewardsServer
{
    static readonly string[] SupportedCountries = { "US", "CA", "GB" };
    static readonly object[] IssueOptions =
    {
        new { issueOptionType = 1, name = "Code not accepted", description = "The store refused the code." },
        new { issueOptionType = 2, name = "Offer not as described", description = "It differs from what was shown." }
    };

    readonly HttpListener listener = new HttpListener();
    readonly string basePath;
    readonly string apiKey;
    readonly string country;
    readonly Dictionary<string, List<Entry>> wallets = new Dictionary<string, List<Entry>>();
    readonly List<JObject> reports = new List<JObject>();

    class Entry
    {
        public string walletUuid;
        public string offerUuid;
        [JsonIgnore] public bool redeemed;
    }

    class Failure : Exception
    {
        public readonly int status;

        public Failure(int status, string message) : base(message)
        {
            this.status = status;
        }
    }

    public RewardsServer(string prefix, string apiKey, string country)
    {
        listener.Prefixes.Add(prefix);
        basePath = new Uri(prefix).AbsolutePath;
        this.apiKey = apiKey;
        this.country = country;
    }

    public static void Main(string[] args)
    {
        new RewardsServer(args[0], args[1], args[2]).Start();
        Console.WriteLine("Rewards server stand-in listening on " + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                try
                {
                    Answer(listener.GetContext());
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                {
                }
            }
        }) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Close();
    }

    void Answer(HttpListenerContext context)
    {
        object answer;
        try
        {
            answer = Route(context.Request);
        }
        catch (Failure failure)
        {
            context.Response.StatusCode = failure.status;
            answer = new { __message = failure.Message };
        }
        var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }

    object Route(HttpListenerRequest request)
    {
        if (request.Headers["Authorization"] != apiKey)
        {
            throw new Failure(401, "Invalid API key");
        }
        var route = request.Url.AbsolutePath.Substring(basePath.Length);
        if (route == "country/supported")
        {
            return SupportedCountries.Contains(country);
        }

        var input = JObject.Parse(new StreamReader(request.InputStream).ReadToEnd());
        var deviceUuid = (string)input["deviceUuid"];
        if (!wallets.TryGetValue(deviceUuid, out var wallet))
        {
            wallets[deviceUuid] = wallet = new List<Entry>();
        }
        var entry = wallet.Find(e => e.walletUuid == (string)input["walletUuid"]);
        var hasOffer = wallet.Exists(e => e.offerUuid == (string)input["offerUuid"]);
        switch (route)
        {
            case "wallet/add":
                if (hasOffer)
                {
                    return false;
                }
                wallet.Add(new Entry { walletUuid = Guid.NewGuid().ToString(), offerUuid = (string)input["offerUuid"] });
                return true;
            case "wallet/list":
                return new { offers = wallet };
            case "wallet/offerCount":
                return wallet.Count;
            case "wallet/delete":
                return wallet.Remove(entry);
            case "wallet/redeem":
                if (FindOrFail(entry).redeemed)
                {
                    throw new Failure(400, "Offer already redeemed");
                }
                entry.redeemed = true;
                return new { redeemCode = Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant() };
            case "wallet/issueOptions":
                FindOrFail(entry);
                return new { showEmail = 2, options = IssueOptions };
            case "wallet/issue":
                if (!hasOffer)
                {
                    throw new Failure(404, "Offer not in wallet");
                }
                if (string.IsNullOrEmpty((string)input["email"]))
                {
                    throw new Failure(400, "Email is required");
                }
                reports.Add(input);
                return true;
            default:
                throw new Failure(404, "Not found");
        }
    }

    static Entry FindOrFail(Entry entry)
    {
        return entry ?? throw new Failure(404, "Offer not in wallet");
    }
}
