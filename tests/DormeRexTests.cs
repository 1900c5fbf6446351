/*
 * Drives DormeRex against a RewardsServer listening on a free loopback port, with one fresh server
 * per test through the constructor and Dispose. Await reads a promise's outcome through Done right
 * away, relying on StartCoroutine having run the request to its end, and rethrows a rejection so
 * Assert.Throws can catch it. AddOffer adds an offer and returns the walletUuid the listing shows
 * for it.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

using GarsaTia;
using GarsaTia.API.Model;

using RSG;

using UnityEngine;

using Xunit;

// DormeRex's settings are static: the tests stay in this one class, which xunit runs one at a time.
public class DormeRexTests : IDisposable
{
    readonly RewardsServer server;
    readonly DormeRex dormeRex = new DormeRex();

    public DormeRexTests()
    {
        // The server strips this prefix's path, /api/, from each request, so /api/wallet/add
        // reaches the route wallet/add.
        DormeRex.BASE_URL = "http://127.0.0.1:" + FreePort() + "/api/";
        DormeRex.API_KEY = "test-key";
        server = new RewardsServer(DormeRex.BASE_URL, "test-key", "US");
        server.Start();
    }

    public void Dispose()
    {
        server.Stop();
    }

    /// <summary>
    /// Port 0 makes the OS choose a free port; the listener is stopped at once so the server can
    /// bind that port.
    /// </summary>
    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    static T Await<T>(Promise<T> promise)
    {
        var value = default(T);
        Exception rejection = null;
        promise.Done(result => value = result, error => rejection = error);
        // A still-pending promise would run neither handler, giving default(T), such as 0 or null.
        return rejection == null ? value : throw rejection;
    }

    string AddOffer(string offerUuid)
    {
        Await(dormeRex.AddOfferToWallet(offerUuid));
        return Await(dormeRex.GetWalletList(0, 0, 0)).offers.Single(offer => offer.offerUuid == offerUuid).walletUuid;
    }

    [Fact]
    public void IsCountrySupported()
    {
        Assert.True(Await(dormeRex.IsCountrySupported()));
    }

    [Fact]
    public void AddOfferToWalletAddsAnOfferOnce()
    {
        Assert.True(Await(dormeRex.AddOfferToWallet("offer-1")));
        // Adding the same offerUuid again resolves false rather than rejecting.
        Assert.False(Await(dormeRex.AddOfferToWallet("offer-1")));
    }

    [Fact]
    public void GetWalletListReturnsTheOffersAndTheInternalUniqueId()
    {
        AddOffer("offer-1");
        AddOffer("offer-2");
        var walletList = Await(dormeRex.GetWalletList(7, 1.5, 2.5));
        Assert.Equal(7, walletList.internalUniqueId);
        Assert.Equal(new[] { "offer-1", "offer-2" }, walletList.offers.Select(offer => offer.offerUuid));
    }

    [Fact]
    public void GetOfferCount()
    {
        AddOffer("offer-1");
        AddOffer("offer-2");
        Assert.Equal(2, Await(dormeRex.GetOfferCount()));
    }

    [Fact]
    public void DeleteOfferFromWallet()
    {
        var walletUuid = AddOffer("offer-1");
        Assert.True(Await(dormeRex.DeleteOfferFromWallet(walletUuid)));
        Assert.Equal(0, Await(dormeRex.GetOfferCount()));
    }

    [Fact]
    public void RedeemOfferReturnsACode()
    {
        var walletUuid = AddOffer("offer-1");
        Assert.NotEmpty(Await(dormeRex.RedeemOffer(walletUuid, false, 1.5, 2.5)).redeemCode);
    }

    [Fact]
    public void GetOfferIssueOptions()
    {
        var options = Await(dormeRex.GetOfferIssueOptions(AddOffer("offer-1")));
        Assert.Equal(IssueEmailOptions.RequireEmail, options.showEmail);
        Assert.NotEmpty(options.options);
    }

    [Fact]
    public void ReportOfferIssue()
    {
        AddOffer("offer-1");
        // Reported by offerUuid, not by the walletUuid AddOffer returns; the server rejects an
        // empty email.
        Assert.True(Await(dormeRex.ReportOfferIssue("offer-1", 1, "player@example.com")));
    }

    [Fact]
    public void AnHttpErrorRejectsWithTheServersMessage()
    {
        DormeRex.API_KEY = "wrong-key";
        // A wrong Authorization header draws a 401 whose JSON __message becomes the rejection's
        // message.
        var error = Assert.Throws<UnityException>(() => Await(dormeRex.GetOfferCount()));
        Assert.Equal("Invalid API key", error.Message);

        // Outside the server's prefix the listener answers with an HTML page, which rejects with the HTTP error.
        DormeRex.BASE_URL = DormeRex.BASE_URL.Replace("/api/", "/");
        error = Assert.Throws<UnityException>(() => Await(dormeRex.GetOfferCount()));
        Assert.Equal("HTTP/1.1 404 Not Found", error.Message);
    }

    [Fact]
    public void ANetworkErrorRejects()
    {
        // With the listener closed the connection fails, so the request ends as a network error,
        // not an HTTP one.
        server.Stop();
        var error = Assert.Throws<UnityException>(() => Await(dormeRex.IsCountrySupported()));
        Assert.NotEmpty(error.Message);
    }
}
