using UnityEngine;

namespace Elnonia.NativeGallery
{
	public enum ExifOrientation
	{	
		/// <summary>
		/// Values follow the EXIF orientation tag, 1 to 8, with 0 meaning unknown.
		/// </summary>
		ORIENTATION_UNDEFINED = 0,
		
		ORIENTATION_NORMAL = 1,
		
		/// left right reversed mirror
		ORIENTATION_FLIP_HORIZONTAL = 2, 		
		
		/// upside down
		ORIENTATION_ROTATE_180 = 3,
		
		ORIENTATION_FLIP_VERTICAL = 4, // upside down mirror
		
		/// flipped about top-left <--> bottom-right axis
		ORIENTATION_TRANSPOSE = 5, 
		
		// rotate 90 cw to right it
		ORIENTATION_ROTATE_90 = 6,  
		
		// flipped about top-right <--> bottom-left axis
		ORIENTATION_TRANSVERSE = 7, 
		
		// rotate 270 to right it
		ORIENTATION_ROTATE_270 = 8, 
		
	}
}

namespace AnimationOrTween
{
	/// <summary>
	/// Tween direction. Negative values imply the tween should be reversed.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Sign encodes the direction: -1 plays backward and 1 plays forward.
		/// </summary>
		Reverse = -1,
		/// <summary>
		/// Toggle flips whatever direction the tween is currently playing in.
		/// </summary>
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do when the target is disabled and a Tween component is played on it.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Controls whether a disabled target is enabled before the tween plays on it.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// Whether the target will be disabled when the tween finishes playing.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Uses the same signs as Direction, so -1 pairs with Reverse and 1 with Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// GameObject-based events that can trigger animations.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The True/False variants fire only on that state of the event, such as hover entering or
		/// leaving.
		/// </summary>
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
