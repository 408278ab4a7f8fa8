using GooglePlayGames.BasicApi;


namespace GooglePlayGames.BasicApi.Events
	{
	/// <summary>
	/// Values start at 1, so default(EventVisibility) is 0 and names no member.
	/// </summary>
	public enum EventVisibility
		{
		/// <summary>
		/// Event visibility is hidden.
		/// </summary>
		Hidden = 1,
		/// <summary>
		/// Event visibility is normal, or revealed.
		/// </summary>
		Revealed = 2,
		}
	}
