using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Animation direction
	/// </summary>
	
	public enum Direction
	{
		/// <summary>
		/// The sign is the play direction: -1 is reverse, 1 is forward, and 0 toggles.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
	
	/// <summary>
	/// Different types of disabling conditions for objects
	/// </summary>
	
	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches Direction: objects are disabled after playback in that direction ends.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
	
	/// <summary>
	/// Different types of enabling conditions for objects
	/// </summary>
	
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Different types of triggers.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The numbers are set explicitly; changing them would change any trigger that is stored as
		/// a number.
		/// </summary>
		OnClick = 0,
		OnHover = 1,
		OnPress = 2,
		OnHoverTrue = 3,
		OnHoverFalse = 4,
		OnPressTrue = 5,
		OnPressFalse = 6,
		OnActivate = 7,
		OnActivateTrue = 8,
		OnActivateFalse = 9,
		OnDoubleClick = 10,
		OnSelect = 11,
		OnSelectTrue = 12,
		OnSelectFalse = 13,
	}
}
