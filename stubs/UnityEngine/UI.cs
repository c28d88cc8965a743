// Stands in for the game engine's UI and advertisement modules (UnityEngine.UI,
// UnityEngine.Advertisements), with only the members that src/ calls.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	/// <summary>
	/// Starts not interactable; the scripts unlock buttons.
	/// </summary>
	public class Button : Behaviour
	{
		public bool interactable;
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>
	/// Empty: GameMenu.cs imports the namespace and calls nothing in it.
	/// </summary>
	public static class Advertisement
	{
	}
}
