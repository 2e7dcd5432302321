using UnityEngine;
using Xunit;

public class SingletonTests : SceneTest
{
	public class Store : AN_Singleton<Store> { }
	public class Gallery : AN_NPSingleton<Gallery> { }

	[Fact]
	public void InstanceIsCreatedOnceOnFirstAccess()
	{
		Assert.False(Store.HasInstance);
		Assert.Null(Store.TryGetInstance());

		Store store = Store.instance;

		Assert.Equal("Store", store.gameObject.name);
		Assert.Same(store, Store.instance);
		Assert.True(Store.HasInstance);
		Assert.Same(store, Store.TryGetInstance());
		Assert.Single(Object.FindObjectsOfType<Store>());
	}

	[Fact]
	public void NoPreloadSingletonFindsTheOneInTheScene()
	{
		Gallery placed = Make<Gallery>("Gallery Screen");
		Assert.True(Gallery.HasInstance);
		Assert.Same(placed, Gallery.instance);
		Assert.Same(placed, Gallery.TryGetInstance());
	}
}
