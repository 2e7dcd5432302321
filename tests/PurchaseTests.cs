using System;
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

public class PurchaseTests : SceneTest
{
	[Fact]
	public async Task PostSendsTheFormAndItsHashThroughTheProxy()
	{
		TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
		proxy.Start();
		IWebProxy previous = HttpClient.DefaultProxy;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
		try
		{
			Task<string> received = Task.Run(() => AnswerOneRequest(proxy));
			WWW www = POSTRequestSender.CallServerPOSTCallback(4.99f, "EUR", new DateTime(2015, 6, 1, 12, 30, 45), 2000);

			string request = await received.WaitAsync(TimeSpan.FromSeconds(10));
			Assert.True(FramesUntil(() => www.isDone));
			Assert.Equal("ok", www.text);
			Assert.Null(www.error);
			Assert.StartsWith("POST http://banktest.rideapp.example/bank/ios/journey/body/callback ", request);
			string key = (string)typeof(POSTRequestSender).GetField("PrivateKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			string hash = POSTRequestSender.GetHashString("EUR" + FB.UserId + "2000" + 4.99f + "20150601123045" + key);
			Assert.EndsWith("\r\n\r\nCurrency=EUR&FacebookID=&Total=" + 4.99f + "&TransactionDate=20150601123045&Reward=2000&Hash=" + hash, request);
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
			while (length < 0 || request.Length < length)
			{
				request.Append(Encoding.UTF8.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)));
				string text = request.ToString();
				int end = text.IndexOf("\r\n\r\n");
				if (end < 0) continue;
				int header = text.IndexOf("Content-Length: ", StringComparison.OrdinalIgnoreCase) + 16;
				length = end + 4 + int.Parse(text.Substring(header, text.IndexOf("\r\n", header) - header));
			}
			byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
			stream.Write(answer, 0, answer.Length);
			return request.ToString();
		}
	}

	[Fact]
	public void HashIsUpperCaseSha1()
	{
		Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", POSTRequestSender.GetHashString("abc"));
	}

	static SB_BuyYRDPack[] PackButtons(string packId)
	{
		MainThreadCallbackCaller caller = MainThreadCallbackCaller.Instance;
		SB_BuyYRDPack clicked = Make<SB_BuyYRDPack>("Buy " + packId);
		clicked.m_PackId = packId;
		return new[] { clicked, Make<SB_BuyYRDPack>("Buy other pack") };
	}

	[Fact]
	public async Task ClickInAWebPlayerPaysUnpaidThenUnlocksTheButtons()
	{
		Application.isWebPlayer = true;
		ParseObject product = new ParseObject("OGProduct");
		product["ProductId"] = GameConfig.IAP_YRD_PACK_3;
		product["Url"] = "https://og.example/yrd_pack_3";
		await product.SaveAsync();
		SB_BuyYRDPack[] buttons = PackButtons(GameConfig.IAP_YRD_PACK_3);

		buttons[0].gameObject.SendMessage("OnClick");
		Assert.True(buttons[1].IsLocked);

		Assert.True(FramesUntil(() => !buttons[0].IsLocked));
		Assert.False(buttons[1].IsLocked);
		Assert.True(Logged(LogType.Log, "FETCHED URL IS : https://og.example/yrd_pack_3"));
		Assert.True(Logged(LogType.Log, "CALLBACK STATUS : failed"));
	}

	[Fact]
	public void NoPurchaseOutsideAWebPlayer()
	{
		SB_BuyYRDPack[] buttons = PackButtons(GameConfig.IAP_YRD_PACK_1);
		buttons[0].gameObject.SendMessage("OnClick");
		Frames(5);
		Assert.True(buttons[0].IsLocked);
		Assert.False(Logged(LogType.Log, "TryRealPurchase"));
	}

	[Fact]
	public void WithoutAnOGProductRowNothingIsPaid()
	{
		Application.isWebPlayer = true;
		SB_BuyYRDPack[] buttons = PackButtons("yrd_pack_unknown");
		buttons[0].gameObject.SendMessage("OnClick");

		Assert.True(FramesUntil(() => Logged(LogType.Log, "ENTERING Y TASK")));
		Frames(2);
		Assert.True(Logged(LogType.Warning, "NO RESULT FOR QUERY OR ERROR OR CANCELED"));
		Assert.True(Logged(LogType.Log, "WARNING IS : Parse.ParseException"));
		Assert.False(Logged(LogType.Log, "CALLBACK"));
		Assert.True(buttons[0].IsLocked);
	}
}
