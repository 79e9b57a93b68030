using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Smoke
{
	[Fact]
	public void MenuOpens()
	{
		Scenes.Register();
		Host.Load("mainMenu");
		Assert.True(Host.Click("START"));
	}
}
