/*
 * Holds one process-wide name-to-count map, null until code assigns it.
 */
using System.Collections.Generic;

internal class NameCountStore
{
    internal static Dictionary<string, int> Counts;
}
