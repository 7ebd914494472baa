/*
 * Declares five logger severity levels as one enum.
 */
namespace jalvinia
{
    public enum Severity
    {
        /// <summary>
        /// Values are 0 to 4 in order, so reordering changes them.
        /// </summary>
        INFO,
        WARNING,
        ERR,
        MISSING,
        EVENT_LOG,
    }
}
