/*
 * Declares shared enumerations: physics layer numbers and controller modes in GlobalEnum, and, in
 * AnimationOrTween, UI triggers, play directions and the enable and disable conditions.
 */
using UnityEngine;

public static class GlobalEnum
{
	/// <summary>
	/// The values are set by hand, so casting a member to int gives that layer's number.
	/// </summary>
	public enum LayerEnum { Ground = 8, Ennemy = 9, Delimitation = 10, Player = 13}
	public enum ControllerType { Normal = 1, DeltaPlane = 2, Targeting = 3, Dead = 4, Fall = 5 }
}

namespace AnimationOrTween {
	public enum Trigger {
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// Reverse and Forward are -1 and 1, so a direction can act as a sign.
	/// </summary>
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
	public enum EnableCondition { DoNothing = 0, EnableThenPlay, IgnoreDisabledState }
	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 };
}
