/*
 * Keeps one static TimeModes value that any script can read and set.
 */
using UnityEngine;

public static class GlobalTimeWar
{
	/// <summary>
	/// Defaults to TimeModes.None, value 0, until something assigns it.
	/// </summary>
	public static TimeModes LastMode;
}
