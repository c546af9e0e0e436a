/*
 * Two internal enums give a state and a type fixed integer values.
 */
using UnityEngine;

namespace UnityEngine.SocialPlatforms
{
	internal enum GPGACState
	{
		// Constants
		State_Unlocked = 0,
		State_Revealed = 1,
		State_Hidden = 2,
	}

	internal enum GPGACType
	{
		// Constants
		Type_Standard = 0,
		Type_Incremental = 1,
	}
}
