/*
 * Yes is 1 and No is 0; All is -1 and has no Description.
 */
using System.ComponentModel;

namespace rental
{
    public enum OptionYesNo
    {
        All=-1,
        [Description("Yes")]
        Yes = 1,
        [Description("No")]
        No = 0
    }
}
