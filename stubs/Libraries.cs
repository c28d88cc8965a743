// Stands in for the tween and waypoint-mover library (Holoville.HOTween, hoMove) and the
// visual-scripting library (HutongGames.PlayMaker): the scripts import both namespaces and use only
// hoMove's enabled switch.
using UnityEngine;

namespace Holoville.HOTween
{
	public class HOTween
	{
	}
}

namespace HutongGames.PlayMaker
{
	public class PlayMaker
	{
	}
}

/// <summary>
/// Moves an opponent along its path while enabled; the path itself is not rebuilt here.
/// </summary>
public class hoMove : MonoBehaviour
{
}
