/*
 * Tests how Mission reads and writes its JSON, its star thresholds and tip, and overrides from a
 * Swrve resource. Also tests the log for a trick challenge without a trick, and how its challenges
 * outlive a scene load through DataSaver.
 */
using System.Collections.Generic;
using System.Linq;
using Swrve.ResourceManager;
using UnityEngine;
using Xunit;

public class MissionTests : SceneTest
{
	/// <summary>
	/// Star 2 is given below star 1: the test expects it read as 101, one above star 1. The second
	/// challenge's empty exit step and its trick name must also survive a round trip.
	/// </summary>
	const string MissionJson = "{\"waveID\":\"wave_2\",\"scoreForStar1\":100,\"scoreForStar2\":50,\"scoreForStar3\":300,"
		+ "\"challenges\":[{\"challengeType\":\"SCORE\",\"exitStepName\":\"exit\",\"thresholdValue\":1.5},"
		+ "{\"challengeType\":\"DO_TRICK\",\"trickName\":\"EL_ROLLO\",\"exitStepName\":\"\",\"thresholdValue\":3}],"
		+ "\"tipRiderID\":\"rider_1\",\"tipLocalizationKey\":\"TIP_WAVE_2\"}";

	static Mission Read(string json)
	{
		Mission mission = Make<Mission>("Mission");
		mission.InitFromJson(JSONObject.Create(json));
		return mission;
	}

	[Fact]
	public void JsonRoundTripGoesThroughMissionControl()
	{
		Mission mission = Read(MissionJson);

		Assert.Equal(2, mission.ChallengesCount);
		Assert.Equal(101, mission.ScoreForStar2);
		Assert.Equal(new[] { YRTrickName.NONE, YRTrickName.EL_ROLLO }, mission.m_Challenges.Select(c => c.trickName));
		// Challenges live as components on a child named "Challenges", and m_Challenges lists
		// exactly those.
		Assert.Equal(mission.m_Challenges, mission.transform.FindChild("Challenges").gameObject.GetComponents<Challenge>());

		string json = mission.ToJson().ToString();
		// Reading the written JSON into the same mission keeps two challenges rather than adding
		// two more, and a fresh mission writes the same text.
		mission.InitFromJson(JSONObject.Create(json));
		Assert.Equal(2, mission.ChallengesCount);
		Assert.Equal(json, Read(json).ToJson().ToString());
	}

	[Fact]
	public void StarsAndTip()
	{
		Mission mission = Read(MissionJson);
		// With star scores 100, 101 and 300, a score of 99 earns 0 stars, 100 earns 1, 101 and 299
		// earn 2, and 300 earns 3.
		Assert.Equal(new[] { 0, 1, 2, 2, 3 }, new[] { 99, 100, 101, 299, 300 }.Select(mission.StarsEarned));
		Assert.False(mission.IsReached(99));
		Assert.True(mission.IsReached(100));
		Assert.True(mission.HasTip());
		mission.TipLocalizationKey = "";
		Assert.False(mission.HasTip());
	}

	[Fact]
	public void SwrveResourceOverridesStarsAndThresholds()
	{
		Mission mission = Read(MissionJson);
		// Keys are numbered from 1, so thresholdValue2 sets the second challenge; absent keys
		// leave star 2 and the first threshold as read.
		mission.OverrideBySwrveResource(new SwrveResource(new Dictionary<string, string> { { "star1", "200" }, { "thresholdValue2", "7.5" } }));
		Assert.Equal(200, mission.ScoreForStar1);
		Assert.Equal(101, mission.ScoreForStar2);
		Assert.Equal(1.5f, mission.m_Challenges[0].thresholdValue);
		Assert.Equal(7.5f, mission.m_Challenges[1].thresholdValue);
	}

	[Fact]
	public void OnlyATrickChallengeWithoutTrickIsLogged()
	{
		Read("{\"challenges\":[{\"challengeType\":\"SCORE\"},{\"challengeType\":\"DO_TRICK_COMBO\"}]}");
		Assert.True(Logged(LogType.Log, "MISSING TRICK FROM TRICK CHALLENGE DO_TRICK_COMBO"));
		Assert.False(Logged(LogType.Log, "MISSING TRICK FROM TRICK CHALLENGE SCORE"));
	}

	[Fact]
	public void KeepInGameplayHandsTheChallengesToDataSaver()
	{
		Mission mission = Read(MissionJson);
		GameObject challenges = mission.m_Challenges[0].gameObject;

		// After the scene load the mission is destroyed, while its challenges object is detached,
		// kept by DataSaver, and still holds both Challenge components.
		mission.KeepInGameplay();
		Engine.LoadScene();

		Assert.True(mission == null);
		Assert.Null(GameObject.Find("Mission"));
		Assert.True(challenges != null);
		Assert.Null(challenges.transform.parent);
		Assert.Equal(new[] { challenges }, DataSaver.Instance.m_SavedObjects);
		Assert.Equal(2, challenges.GetComponents<Challenge>().Count(c => c != null));
	}

	[Fact]
	public void MissionControlRefreshesEachMissionFromItsOwnChallenges()
	{
		Mission first = Read(MissionJson);
		Mission second = Make<Mission>("Second");
		// The second mission gets one Challenge added by hand; refreshing each mission must read
		// only its own child.
		Challenge own = second.transform.FindChild("Challenges").gameObject.AddComponent<Challenge>();

		MissionControl.Instance.RefreshChallenges(first);
		MissionControl.Instance.RefreshChallenges(second);

		Assert.Equal(2, first.ChallengesCount);
		Assert.Equal(new[] { own }, second.m_Challenges);
	}
}
