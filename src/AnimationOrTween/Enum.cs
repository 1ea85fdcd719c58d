/*
 * Enums for animation direction, enable and disable conditions, and triggers; Direction and
 * DisableCondition use minus one, zero and one, so reverse and forward carry opposite signs.
 */
namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
	public enum EnableCondition { DoNothing = 0, EnableThenPlay = 1 }
	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 }
	/// <summary>
	/// Members take implicit values from zero in declared order, so inserting a member shifts every
	/// later value.
	/// </summary>
	public enum Trigger
	{ 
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
}
