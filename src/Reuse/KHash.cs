/*
 * A shared hash table, filled once by its user (the option names of KBFOpts) and kept for the
 * whole run.
 */
namespace Reuse
{
    using System.Collections;

    /// <summary>
    /// Description of KHash.
    /// </summary>
    public sealed class KHash
    {
        /// <summary>
        /// The table; null until filled
        /// </summary>
        public static Hashtable t;

        public KHash()
        {
        }
    }
}
