/*
 * Builds and sends a form POST describing a payment. The form carries currency, Facebook user id,
 * total, a 14-digit transaction time and a reward amount. A Hash field holds an uppercase hex
 * SHA-1 of those same values joined with a key that is never itself sent. The WWW is returned
 * already started, and WaitForRequest can yield on it and log the outcome.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Security.Cryptography;

public class POSTRequestSender : MonoBehaviour {

    private static string PrivateKey = "<PRIVATE_KEY>";

    private static string CallbackUrlAndroidBody = "http://banktest.rideapp.example/bank/android/journey/body/callback";
    private static string CallbackUrlAndroidSurf = "http://banktest.rideapp.example/bank/android/journey/surf/callback";
    private static string CallbackUrlIOSBody = "http://banktest.rideapp.example/bank/ios/journey/body/callback";
    private static string CallbackUrlIOSSurf = "http://banktest.rideapp.example/bank/ios/journey/surf/callback";

    public static WWW CallServerPOSTCallback(float totalPaid, string currency, DateTime transactionTime, int rewardYRD)
    {
        // The same formatted time string is both hashed and sent, so both copies match.
        string time = transactionTime.ToString("yyyyMMddHHmmss");
        // The values are joined in this order with no separators, and the key is appended last.
        // Any change to the order or the formatting changes the hash.
        string concat = currency + FB.UserId + rewardYRD.ToString() + totalPaid.ToString() + time + PrivateKey;

        string checkString = GetHashString(concat);

        WWWForm form = new WWWForm();
        form.AddField("Currency", currency);
        form.AddField("FacebookID", FB.UserId);
        // float.ToString uses the current culture, and the hash input uses the same call, so the
        // two strings agree on this device.
        form.AddField("Total", totalPaid.ToString());
        form.AddField("TransactionDate", time);
        form.AddField("Reward", rewardYRD.ToString());
        form.AddField("Hash", checkString);

        Debug.Log("Sending POST Data : " + Encoding.UTF8.GetString(form.data));

        return new WWW(CallbackUrlIOSBody, form.data);
    }

    public static string GetHashString(string inputString)
    {
        StringBuilder sb = new StringBuilder();
        foreach (byte b in GetHash(inputString))
            sb.Append(b.ToString("X2"));

        return sb.ToString();
    }

    public static byte[] GetHash(string inputString)
    {
        HashAlgorithm algorithm = SHA1.Create();
        return algorithm.ComputeHash(Encoding.UTF8.GetBytes(inputString));
    }

    private IEnumerator WaitForRequest(WWW www)
    {
        // Yielding the WWW suspends the coroutine until the request finishes, and only then is
        // error meaningful.
        yield return www;

        if (www.error == null) {
            Debug.Log("WWW Ok!: " + www.text);
        } else {
            Debug.Log("WWW Error: " + www.error);
        }
    }

}
