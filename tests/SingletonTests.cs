/*
 * Checks that AN_Singleton creates nothing until instance is first read, then creates one instance
 * named after the type and returns that same instance on every read.
 */
using UnityEngine;
using Xunit;

public class SingletonTests : SceneTest
{
	public class Store : AN_Singleton<Store> { }

	[Fact]
	public void InstanceIsCreatedOnceOnFirstAccess()
	{
		Assert.False(Store.HasInstance);
		Assert.True(Store.isDestroyed);
		Assert.Null(Store.TryGetInstance());

		Store store = Store.instance;

		Assert.Equal("Store", store.gameObject.name);
		Assert.Same(store, Store.instance);
		Assert.True(Store.HasInstance);
		Assert.Same(store, Store.TryGetInstance());
		Assert.Single(Object.FindObjectsOfType<Store>());
		Assert.False(Store.isDestroyed);

		// Destroying the host GameObject must set isDestroyed back to true.
		Object.DestroyImmediate(store.gameObject);
		Assert.True(Store.isDestroyed);
	}
}
