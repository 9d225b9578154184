// The host's part of the start: Unity loads the first level, whose objects carry C_Start and, on
// the ad manager's object, C_StartManagerGoogle with isManager set. This builds those objects on
// the engine stand-in, runs four seconds of frames and prints what happens.
using System;
using UnityEngine;
using DG.Tweening;

static class Program
{
	static void Main()
	{
		Engine.Reset();
		GameObject start = new GameObject("start");
		start.AddComponent<C_Start>();
		GameObject manager = new GameObject("manager");
		manager.SetActive(false);
		manager.AddComponent<C_StartManagerGoogle>().isManager = true;
		manager.SetActive(true);

		Application.levelLoaded += () => Console.WriteLine("{0:F2} s: level {1} loaded; start object kept: {2}; manager's object kept: {3}",
			Time.time, Application.loadedLevel, (bool)start, (bool)manager);
		// The first frame runs at time 0, as the engine's does; then four frames a second.
		Engine.Step(0);
		Console.WriteLine("DOTween initialised: {0}", DOTween.initialized);
		while (Time.time < 4)
			Engine.Step(0.25f);
	}
}
