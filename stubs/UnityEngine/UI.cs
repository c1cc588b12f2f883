// A stand-in for the Unity engine's UI namespace, which a script names in a using directive and
// takes nothing from. Not the engine.
namespace UnityEngine.UI
{
	static class Namespace
	{
	}
}
