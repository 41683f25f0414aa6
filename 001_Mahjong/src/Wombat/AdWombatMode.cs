namespace Wombat {
    /// <summary>
    /// Selects whether AdWombat only tracks sessions or also serves ads.
    /// </summary>
    public enum AdWombatMode {
        /// <summary>
        /// This mode is appropriate if you are only using the AdWombat for session tracking purposes.
        /// </summary>
        SessionTracking,
        /// <summary>
        /// This mode is appropriate if you are using the AdWombat for sessions tracking and ad serving purposes.
        /// </summary>
        Advertising,
    }
}
