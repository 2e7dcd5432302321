// Stand-in for the Swrve SDK (analytics and remote configuration; its server can't be had here).
// Only the members the game calls: the component the game configures and starts, and the remote
// resources whose attributes override mission values.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Swrve.ResourceManager
{
	public class SwrveResource
	{
		readonly Dictionary<string, string> m_Attributes;

		public SwrveResource(Dictionary<string, string> attributes) { m_Attributes = attributes; }

		/// <summary>The attribute converted to T, or the default when absent.</summary>
		public T GetAttribute<T>(string attributeName, T defaultValue)
		{
			string value;
			if (!m_Attributes.TryGetValue(attributeName, out value)) return defaultValue;
			return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
		}
	}
}

public class SwrveConfig
{
	public string AppStore;
	public string GCMSenderId;
	public string GCMPushNotificationTitle;
}

public class SwrveComponent : MonoBehaviour
{
	public int GameId;
	public string ApiKey;
	public SwrveConfig Config = new SwrveConfig();

	/// <summary>The SwrveComponent in the scene.</summary>
	public static SwrveComponent Instance { get { return FindObjectOfType<SwrveComponent>(); } }

	/// <summary>Whether Init has started the SDK.</summary>
	public bool Initialised { get; private set; }

	public void Init(int gameId, string apiKey)
	{
		GameId = gameId;
		ApiKey = apiKey;
		Initialised = true;
		Debug.Log("[SwrveSDK] Started for game " + gameId + " on store " + Config.AppStore);
	}
}
