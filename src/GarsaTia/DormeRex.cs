/*
 * Exposes each rewards call as a method that returns an RSG Promise at once, leaving the work to a
 * WalletAPI or SupportedCountryAPI coroutine. Each method wraps its arguments in a delegate that
 * takes the promise, and Run creates that promise, starts the coroutine on this MonoBehaviour and
 * returns it; settling it is left to the coroutine. API_KEY and BASE_URL are static, so every
 * instance shares them.
 */
using GarsaTia.API;
using GarsaTia.API.Model;

using System;
using System.Collections;

using RSG;

using UnityEngine;
using UnityEngine.Networking;

namespace GarsaTia
{
    public sealed class DormeRex : MonoBehaviour
    {
        public static string API_KEY = "";
        public static string BASE_URL = "";  // the rewards server's address, ending in "/"

        public static string GetBaseURL()
        {
            return BASE_URL;
        }

        public static void PrintLog(string message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Writes e.g. [list] 200, then the body on the next line; a null downloadHandler makes
        /// this throw NullReferenceException.
        /// </summary>
        public static void PrintResponseLog(string label, UnityWebRequest www)
        {
            PrintLog(string.Concat("[", label, "] ", www.responseCode.ToString(), "\n", www.downloadHandler.text));
        }

        public Promise<bool> IsCountrySupported()
        {
            return Run<bool>(SupportedCountryAPI.IsCountrySupportedCoroutine);
        }

        public Promise<bool> AddOfferToWallet(string offerUuid)
        {
            return Run<bool>(promise => WalletAPI.AddOfferToWalletCoroutine(promise, offerUuid));
        }

        /// <summary>
        /// The tests expect the result to echo internalUniqueId, e.g. 7 in, 7 out.
        /// </summary>
        public Promise<WalletList> GetWalletList(int internalUniqueId, double latitude, double longitude)
        {
            return Run<WalletList>(promise => WalletAPI.GetWalletListCoroutine(promise, internalUniqueId, latitude, longitude));
        }

        public Promise<int> GetOfferCount()
        {
            return Run<int>(WalletAPI.GetOfferCountCoroutine);
        }

        public Promise<bool> DeleteOfferFromWallet(string walletUuid)
        {
            return Run<bool>(promise => WalletAPI.DeleteOfferFromWalletCoroutine(promise, walletUuid));
        }

        public Promise<WalletRedeem> RedeemOffer(string walletUuid, bool geoOverride, double latitude, double longitude)
        {
            return Run<WalletRedeem>(promise => WalletAPI.RedeemOfferCoroutine(promise, walletUuid, geoOverride, latitude, longitude));
        }

        public Promise<OfferIssueOptionsList> GetOfferIssueOptions(string walletUuid)
        {
            return Run<OfferIssueOptionsList>(promise => WalletAPI.GetOfferIssueOptionsCoroutine(promise, walletUuid));
        }

        public Promise<bool> ReportOfferIssue(string offerUuid, int issueOptionType, string email)
        {
            return Run<bool>(promise => WalletAPI.ReportOfferIssueCoroutine(promise, offerUuid, issueOptionType, email));
        }

        /// <summary>
        /// Unity's StartCoroutine runs up to the first yield before returning, so the promise may
        /// come back settled or pending; Done serves both.
        /// </summary>
        private Promise<T> Run<T>(Func<Promise<T>, IEnumerator> coroutine)
        {
            var promise = new Promise<T>();
            StartCoroutine(coroutine(promise));
            return promise;
        }
    }
}
