namespace ChartboostSDK
{
	/// <summary>
	/// Values start at 1, not 0, and are set explicitly. Renumbering them changes the integers
	/// callers receive.
	/// </summary>
	public enum CBLevelType
	{
		/// <summary>
		/// The highest level reached.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,

		/// <summary>
		/// The current area.
		/// </summary>
		CURRENT_AREA = 2,

		/// <summary>
		/// The character level.
		/// </summary>
		CHARACTER_LEVEL = 3,

		/// <summary>
		/// The other sequential.
		/// </summary>
		OTHER_SEQUENTIAL = 4,

		/// <summary>
		/// The other nonsequential.
		/// </summary>
		OTHER_NONSEQUENTIAL = 5
	}

    /// <summary>
    /// The errors that may arise from a click ad
    /// </summary>
    public enum CBClickError
    {
        /// <summary>
        /// Each error's integer value is fixed explicitly. Keep existing numbers when adding
        /// members.
        /// </summary>
        UriInvalid = 0,
        UriUnrecognized = 1,
        AgeGateFailure = 2,
        Internal = 3
    }

	/// <summary>
	/// Controls status bar behavior.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Status bar renders regardless of Chartboost event messages
		/// </summary>
		Ignore = 0,

		/// <summary>
		/// Status bar does not render when clicking an ad
		/// </summary>
		RespectButtons,

		/// <summary>
		/// Status bar does not render to respect all Chartboost event messages
		/// </summary>
		Respect
	}
}
