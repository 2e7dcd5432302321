/*
 * Tests POSTRequestSender's form and SHA-1 hash as they reach a local proxy. Also tests pack
 * buttons that, in a web player only, look up the pack's URL in an OGProduct row and pay it, with
 * the callback returned on the main thread and both buttons locked meanwhile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Parse;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PurchaseTests : SceneTest
{
	[Fact]
	public async Task PostSendsTheFormAndItsHashThroughTheProxy()
	{
		// Port 0 lets the system pick a free port; pointing HttpClient.DefaultProxy at it makes
		// WWW send its post here, with the absolute URL in the request line.
		TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
		proxy.Start();
		// Restored in the finally block so later tests post without this proxy.
		IWebProxy previous = HttpClient.DefaultProxy;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
		try
		{
			// The listener answers on a pool thread while the test sends the request and waits.
			Task<string> received = Task.Run(() => AnswerOneRequest(proxy));
			WWW www = POSTRequestSender.CallServerPOSTCallback(4.99f, "EUR", new DateTime(2015, 6, 1, 12, 30, 45), 2000);

			// Capped at ten seconds so a request that never arrives fails the test instead of
			// hanging it.
			string request = await received.WaitAsync(TimeSpan.FromSeconds(10));
			Assert.True(FramesUntil(() => www.isDone));
			Assert.Equal("ok", www.text);
			Assert.Null(www.error);
			Assert.StartsWith("POST http://banktest.rideapp.example/bank/ios/journey/body/callback ", request);
			string key = (string)typeof(POSTRequestSender).GetField("PrivateKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			// The hash covers currency, user id, reward, total, date and the private key, in an
			// order other than the form's; the date becomes 20150601123045, year down to second.
			string hash = POSTRequestSender.GetHashString("EUR" + FB.UserId + "2000" + 4.99f + "20150601123045" + key);
			// FacebookID is empty in the form, and the total is escaped because 4.99f.ToString()
			// follows the current culture, which may write a comma.
			Assert.EndsWith("\r\n\r\nCurrency=EUR&FacebookID=&Total=" + Uri.EscapeDataString(4.99f.ToString()) + "&TransactionDate=20150601123045&Reward=2000&Hash=" + hash, request);
		}
		finally
		{
			HttpClient.DefaultProxy = previous;
			proxy.Stop();
		}
	}

	static string AnswerOneRequest(TcpListener listener)
	{
		using (TcpClient client = listener.AcceptTcpClient())
		using (NetworkStream stream = client.GetStream())
		{
			StringBuilder request = new StringBuilder();
			byte[] buffer = new byte[4096];
			int length = -1;
			// length stays -1 until the blank line ending the headers arrives. It then becomes the
			// header size plus Content-Length, and reading goes on until that many characters are
			// in. The body is url-encoded ASCII, so characters and bytes agree.
			while (length < 0 || request.Length < length)
			{
				request.Append(Encoding.UTF8.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)));
				string text = request.ToString();
				int end = text.IndexOf("\r\n\r\n");
				if (end < 0) continue;
				int header = text.IndexOf("Content-Length: ", StringComparison.OrdinalIgnoreCase) + 16;
				length = end + 4 + int.Parse(text.Substring(header, text.IndexOf("\r\n", header) - header));
			}
			// Content-Length 2 with Connection: close lets the client finish reading "ok" and end
			// the exchange.
			byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
			stream.Write(answer, 0, answer.Length);
			return request.ToString();
		}
	}

	[Fact]
	public void HashIsUpperCaseSha1()
	{
		// The standard SHA-1 test vector for "abc", expected as upper-case hex.
		Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", POSTRequestSender.GetHashString("abc"));
	}

	// Two pack buttons, for packs 2 and 4.
	static SB_BuyYRDPack[] PackButtons()
	{
		SB_BuyYRDPack[] buttons = { Make<SB_BuyYRDPack>("Buy pack 2"), Make<SB_BuyYRDPack>("Buy pack 4") };
		buttons[0].m_PackId = GameConfig.IAP_YRD_PACK_2;
		buttons[1].m_PackId = GameConfig.IAP_YRD_PACK_4;
		return buttons;
	}

	[Fact]
	public async Task ClicksInAWebPlayerPayUnpaidOnTheMainThreadThenUnlockTheButtons()
	{
		Application.isWebPlayer = true;
		SB_BuyYRDPack[] buttons = PackButtons();
		foreach (SB_BuyYRDPack button in buttons)
		{
			// One OGProduct row per pack, each with its own URL for the fetch to find.
			ParseObject product = new ParseObject("OGProduct");
			product["ProductId"] = button.m_PackId;
			product["Url"] = "https://og.example/" + button.m_PackId;
			await product.SaveAsync();
		}
		List<int> callbackThreads = new List<int>();
		// Records the thread of each failed-callback log line; both must be the test's own thread,
		// the one playing frames.
		Application.LogCallback onCallback = (message, stack, type) => { if (message.StartsWith("CALLBACK STATUS : failed")) callbackThreads.Add(Environment.CurrentManagedThreadId); };
		Application.logMessageReceived += onCallback;

		foreach (SB_BuyYRDPack clicked in buttons)
		{
			clicked.gameObject.SendMessage("OnClick");
			// A click locks both buttons and creates the main thread caller until the purchase
			// ends.
			Assert.True(buttons[0].IsLocked && buttons[1].IsLocked);
			Assert.NotNull(Object.FindObjectOfType<MainThreadCallbackCaller>());
			Assert.True(FramesUntil(() => !buttons[0].IsLocked && !buttons[1].IsLocked));
			Assert.True(Logged(LogType.Log, "FETCHED URL IS : https://og.example/" + clicked.m_PackId));
			Assert.True(Logged(LogType.Log, "[FB] Canvas.Pay 1 x https://og.example/" + clicked.m_PackId + ": unpaid"));
		}
		Application.logMessageReceived -= onCallback;
		Assert.Equal(new[] { Environment.CurrentManagedThreadId, Environment.CurrentManagedThreadId }, callbackThreads);
	}

	[Fact]
	public void NoPurchaseOutsideAWebPlayer()
	{
		SB_BuyYRDPack[] buttons = PackButtons();
		buttons[0].gameObject.SendMessage("OnClick");
		// Outside a web player the click locks nothing.
		Assert.False(buttons[0].IsLocked || buttons[1].IsLocked);
		// A purchase makes the main thread caller before its query: none was started.
		Assert.Null(Object.FindObjectOfType<MainThreadCallbackCaller>());
	}

	[Fact]
	public void WithoutAnOGProductRowNothingIsPaid()
	{
		Application.isWebPlayer = true;
		SB_BuyYRDPack[] buttons = PackButtons();
		// No row matches this id, so the query fails: the buttons still lock, then unlock with a
		// warning and the Parse exception logged, and nothing is paid.
		buttons[0].m_PackId = "yrd_pack_unknown";
		buttons[0].gameObject.SendMessage("OnClick");
		Assert.True(buttons[1].IsLocked);

		Assert.True(FramesUntil(() => !buttons[0].IsLocked && !buttons[1].IsLocked));
		Assert.True(Logged(LogType.Warning, "NO RESULT FOR QUERY OR ERROR OR CANCELED"));
		Assert.True(Logged(LogType.Log, "WARNING IS : Parse.ParseException"));
		Assert.False(Logged(LogType.Log, "Canvas.Pay"));
		Assert.False(Logged(LogType.Log, "CALLBACK"));
	}
}
