/*
 * Tests the user save data for outfit, progression and transactions, checking each object in
 * memory and again after an XmlSerializer round trip. Assertions on a loaded copy cover only state
 * that survives serialization. Warnings are checked through Logged from the SceneTest base.
 */
using System.IO;
using System.Xml.Serialization;
using Enumerations;
using UnityEngine;
using Xunit;

public class UserDataTests : SceneTest
{
	/// <summary>
	/// Serializes using the declared type T, returns the XML text through xml, and deserializes a
	/// new instance from that same text.
	/// </summary>
	static T RoundTrip<T>(T data, out string xml)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		StringWriter writer = new StringWriter();
		serializer.Serialize(writer, data);
		xml = writer.ToString();
		return (T)serializer.Deserialize(new StringReader(xml));
	}

	[Fact]
	public void CustomizationEquipsByTypeAndSwapsWetsuitAndBoardshort()
	{
		UserCustomization outfit = new UserCustomization();
		outfit.SetProductIDForProductType("bodyboard", "pro", "board_blue");
		outfit.SetProductIDForProductType("bodyboard_fins", "short", "fins_1");
		// The three wetsuit calls share one product type. The assertions below expect springsuit
		// to count as the wetsuit and the boardshort set before it not to count.
		outfit.SetProductIDForProductType("wetsuit", "boardshort", "short_red");
		outfit.SetProductIDForProductType("wetsuit", "springsuit", "suit_black");
		outfit.SetProductIDForProductType("wetsuit", "tshirt", "tee_white");

		// Board and fins types join the product type and subtype with an underscore, for example
		// bodyboard and pro give bodyboard_pro.
		Assert.Equal("bodyboard_pro", outfit.GetBoardType());
		Assert.Equal("bodyboard_fins_short", outfit.GetFinsType());
		Assert.True(outfit.IsWetsuitEquipped());
		Assert.False(outfit.IsBoardshortEquipped());
		Assert.True(outfit.IsProductEquipped("suit_black"));
		Assert.False(outfit.IsProductEquipped("short_red"));
		Assert.True(outfit.IsProductEquipped("fins_1"));

		// Removing springsuit and tshirt does not bring back short_red. It counts as equipped only
		// after it is set again.
		outfit.TakeOffProduct("wetsuit", "springsuit");
		outfit.TakeOffProduct("wetsuit", "tshirt");
		Assert.False(outfit.IsProductEquipped("suit_black"));
		Assert.False(outfit.IsProductEquipped("short_red"));
		Assert.False(outfit.IsProductEquipped("tee_white"));
		outfit.SetProductIDForProductType("wetsuit", "boardshort", "short_red");
		Assert.True(outfit.IsProductEquipped("short_red"));
		outfit.TakeOffProduct("wetsuit", "boardshort");
		Assert.False(outfit.IsProductEquipped("short_red"));

		// hat is an unknown type and the board cannot be taken off, so both calls only log
		// warnings and the board texture is unchanged.
		outfit.SetProductIDForProductType("hat", "cap", "cap_1");
		outfit.TakeOffProduct("bodyboard", "pro");
		Assert.True(Logged(LogType.Warning, "[UserCustomization] Product Type : hat unknown. ProductID not set."));
		Assert.True(Logged(LogType.Warning, "Or you tried to take off something not takeoffable"));
		Assert.Equal("board_blue", outfit.GetBoardTex());

		string xml;
		// The take-offs cleared the wetsuit and T-shirt flags but kept their texture IDs. The
		// loaded copy keeps both: the IDs are present and the flags are false.
		UserCustomization loaded = RoundTrip(outfit, out xml);
		Assert.Equal("suit_black", loaded.GetBodyTex());
		Assert.Equal("tee_white", loaded.GetTShirtTex());
		Assert.Equal("short_red", loaded.GetBoardshortTex());
		Assert.Equal("fins_1", loaded.GetFinsTex());
		Assert.False(loaded.IsWetsuitEquipped());
		Assert.False(loaded.IsTShirtEquipped());
		Assert.True(loaded.IsProductEquipped("board_blue"));
	}

	[Fact]
	public void ProgressionUnlocksAndKeepsTheBestSpotResults()
	{
		UserProgressionData progression = new UserProgressionData();
		// The loaded copy reports spot 0 unlocked although UnlockSpot(0) is never called.
		progression.InitNewPlayer();
		progression.UnlockRegion(RegionID.r02_europe_westcoast);
		// Unlocking r01 after r02 leaves r02 as the last unlocked region.
		progression.UnlockRegion(RegionID.r01_usa_eastcoast);
		progression.UnlockSpot(3);
		// Spot 5 is never passed to UnlockSpot, yet it reads as unlocked afterwards.
		// GetLastSpotUnlocked stays 3.
		progression.SetSpotResult(RegionID.r02_europe_westcoast, 5, new SpotResult(5, 2, 900));
		// Stars and score are each kept at their best: 2 stars from the first result and 1200 from
		// the second. The third result (0 stars, 300) lowers neither.
		progression.SetSpotResult(RegionID.r02_europe_westcoast, 5, new SpotResult(5, 1, 1200));
		progression.SetSpotResult(RegionID.r02_europe_westcoast, 5, new SpotResult(5, 0, 300));
		progression.FinishTutorial("TUTO_TAKEOFF");

		Assert.Equal(RegionID.r02_europe_westcoast, progression.GetLastRegionUnlocked());
		Assert.Equal(3, progression.GetLastSpotUnlocked());
		Assert.True(progression.IsSpotUnlocked(5));
		Assert.False(progression.IsSpotUnlocked(4));
		// A spot with no result scores 0.
		Assert.Equal(0, progression.GetScoreForSpot(4));

		string xml;
		UserProgressionData loaded = RoundTrip(progression, out xml);
		Assert.Equal(2, loaded.GetNbStarsForSpot(5));
		Assert.Equal(1200, loaded.GetScoreForSpot(5));
		Assert.True(loaded.IsSpotUnlocked(0));
		Assert.True(loaded.IsRegionUnlocked(RegionID.r02_europe_westcoast));
		Assert.False(loaded.IsRegionUnlocked(RegionID.r03_pacific_islands));
		Assert.True(loaded.IsTutorialRead("TUTO_TAKEOFF"));
		// The last region and spot played come from SetSpotResult and survive loading.
		Assert.Equal(RegionID.r02_europe_westcoast, loaded.GetLastRegionPlayed());
		Assert.Equal(5, loaded.GetLastSpotPlayed());
		Assert.Equal(3, loaded.GetLastSpotUnlocked());
	}

	[Fact]
	public void TransactionSavesAsOneElement()
	{
		string xml, again;
		// TYPE_OUT_LIVES is written as type 3, and all three fields are attributes of a single
		// element.
		UserTransaction loaded = RoundTrip(new UserTransaction(UserTransaction.TYPE_OUT_LIVES, 400, "lives_10"), out xml);
		RoundTrip(loaded, out again);
		Assert.Contains("type=\"3\" amount=\"400\" item=\"lives_10\"", xml);
		// Serializing the loaded copy again must give identical text, so loading loses or
		// reformats nothing.
		Assert.Equal(xml, again);
	}
}
