// Stand-in for the Facebook SDK (sign-in and canvas payments, services not rebuilt here). No user
// is signed in, and a canvas payment always answers unpaid.
using UnityEngine;

namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);
}

public class FBResult
{
	public FBResult(string text) { Text = text; }
	public string Text { get; private set; }
}

public static class FB
{
	/// <summary>Empty: nobody signs in here.</summary>
	public static string UserId { get { return ""; } }

	public static class Canvas
	{
		/// <summary>Calls back at once with a payment that did not complete.</summary>
		public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null,
			string requestId = null, string pricepointId = null, string testCurrency = null, Facebook.FacebookDelegate callback = null)
		{
			JSONObject answer = new JSONObject();
			answer.AddField("request_id", requestId);
			answer.AddField("status", "failed");
			answer.AddField("error_message", "Payments are not available here");
			Debug.Log("[FB] Canvas.Pay " + quantity + " x " + product + ": unpaid");
			if (callback != null) callback(new FBResult(answer.ToString()));
		}
	}
}
