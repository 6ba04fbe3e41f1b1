// Stand-in for the Play Games plugin types that its fragments in src/GooglePlayGames name; nothing
// here calls them.
using System;

namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener
	{
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class Misc
	{
		public static T CheckNotNull<T>(T value)
		{
			if (value == null)
				throw new ArgumentNullException(nameof(value));
			return value;
		}
	}
}
