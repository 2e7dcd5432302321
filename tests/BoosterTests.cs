/*
 * Tests that booster picks in each button group fill the manager's selected list and the detail
 * text, and that disabling the selector empties both. Also tests that the initializer points
 * UIBoosterSelector.Instance at the selector it is given, or logs an error when it has none.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoosterTests : SceneTest
{
	static UIBoosterSelector Selector(out UIBoosterButtonGroup[] groups, out Text detail)
	{
		GameObject go = new GameObject("Booster Selector");
		// Kept inactive while the two groups and the detail text are added as children, so the
		// selector is enabled only once all of them are in place.
		go.SetActive(false);
		UIBoosterSelector selector = go.AddComponent<UIBoosterSelector>();
		groups = new[] { Make<UIBoosterButtonGroup>("Group 1", go), Make<UIBoosterButtonGroup>("Group 2", go) };
		detail = Make<Text>("Detail", go);
		detail.gameObject.AddComponent<UIBoosterDetail>();
		go.SetActive(true);
		return selector;
	}

	[Fact]
	public void PickedBoostersFillTheListAndTheDetailUntilTheSelectorIsDisabled()
	{
		UIBoosterButtonGroup[] groups;
		Text detail;
		UIBoosterSelector selector = Selector(out groups, out detail);
		Booster shield = new Booster("Shield"), speed = new Booster("Speed"), magnet = new Booster("Magnet");

		groups[0].SelectBooster(shield);
		groups[1].SelectBooster(speed);
		Assert.Equal(new[] { shield, speed }, BoosterManager.CurrentlySelectedBoosters);
		Assert.Equal("Shield, Speed", detail.text);

		// A new pick in the first group replaces its earlier one, and the detail keeps group
		// order: "Magnet, Speed".
		groups[0].SelectBooster(magnet);
		Assert.Equal("Magnet, Speed", detail.text);

		selector.enabled = false;
		Assert.Empty(BoosterManager.CurrentlySelectedBoosters);
		Assert.Null(groups[1].SelectedBooster);
		Assert.Equal("", detail.text);
	}

	[Fact]
	public void InitializerInitializesTheSelectorOfAnotherObject()
	{
		UIBoosterButtonGroup[] groups;
		Text detail;
		UIBoosterSelector menuSelector = Selector(out groups, out detail);
		// The later selector becomes Instance, so the test can see the initializer move it back to
		// the first.
		UIBoosterSelector waveSelector = Selector(out groups, out detail);
		Assert.Same(waveSelector, UIBoosterSelector.Instance);

		Make<UIBoosterSelectorInitializer>("Initializer").m_SelectorToBeInitialized = menuSelector;
		// One frame is enough for the initializer to act.
		Frames(1);

		Assert.Same(menuSelector, UIBoosterSelector.Instance);
		Assert.False(Logged(LogType.Error, "[UIBoosterSelectorInitializer]"));
	}

	[Fact]
	public void InitializerWithoutSelectorLogsAnError()
	{
		Make<UIBoosterSelectorInitializer>();
		Frames(1);
		Assert.True(Logged(LogType.Error, "[UIBoosterSelectorInitializer] SelectorToBeInitialized is null. Aborting initialization"));
	}
}
