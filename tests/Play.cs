/*
 * Each test starts the stand-in engine afresh, with the start program's scenes registered, and
 * drives it as a player would.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected Play()
	{
		Scenes.Register();
		Engine.Reset();
		Engine.onLog = null;
	}

	protected static void Tap(string name) { Engine.Tap(Engine.ScreenPoint(Engine.Named(name))); }
}
