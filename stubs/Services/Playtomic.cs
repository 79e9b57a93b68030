// Stand-in for the Playtomic analytics service: prints what it would send.
using UnityEngine;

namespace Playtomic
{
	public static class Log
	{
		public static void CustomMetric(string name) { Debug.Log("Playtomic: metric " + name); }
		public static void LevelAverageMetric(string metric, string level, int value) { Debug.Log("Playtomic: " + metric + " " + level + " = " + value); }
		public static void Play() { Debug.Log("Playtomic: play"); }
	}
}
