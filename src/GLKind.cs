/*
 * Has a single member, Standard, which is also the default value zero.
 */
using System.ComponentModel;

namespace rental
{
    public enum GLKind
    {
        [Description("Standard")]
        Standard = 0
    }
}
