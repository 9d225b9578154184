/*
 * Tests the start scene. C_Start initializes DOTween and loads level 1 after about two seconds.
 * The C_StartManagerGoogle object, marked as manager, survives that load and sees a second load
 * about one second later.
 */
using UnityEngine;
using DG.Tweening;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartLoadsLevelOneAndTheManagerOutlivesTheLoad()
	{
		Host.Reset();
		GameObject start = Host.Make("start");
		Host.Add<C_Start>(start);
		GameObject manager = Host.Make("manager");
		Host.Add<C_StartManagerGoogle>(manager, m => m.isManager = true);
		int loads = 0;
		// Application.levelLoaded counts each completed load, which is how the timing of both
		// loads is checked.
		Application.levelLoaded += () => loads++;

		Engine.Step(0);
		Assert.True(DOTween.initialized);
		Host.Run(1.9f);
		Assert.Equal(0, loads);
		Host.Run(0.2f);
		Assert.Equal(1, loads);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(start);
		Assert.True(manager);
		Host.Run(0.8f);
		Assert.Equal(1, loads);
		Host.Run(0.2f);
		Assert.Equal(2, loads);
		Assert.True(manager);
	}
}
