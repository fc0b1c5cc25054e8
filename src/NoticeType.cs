/*
 * Channels for sending a notice, numbered from 1, each with display text.
 */
using System.ComponentModel;

namespace rental
{
    public enum NoticeType
    {
        [Description("Telephone")]Telephone = 1,
        [Description("SMS")]SMS = 2,
        [Description("Whatsapp")]Whatsapp = 3,
    }

}
