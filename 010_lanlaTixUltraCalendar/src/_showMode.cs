namespace lanlaTix.UltraCalendar
{
    /// <summary>
    /// Show mode enumeration
    /// </summary>
    public enum _showMode
    {
        /// <summary>
        /// Explicit values fix the numbers, so renumbering changes stored or parsed modes.
        /// </summary>
        first = 0,
        second = 1,
        third = 2,
        none = 3,
    }
}
