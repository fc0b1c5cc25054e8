/*
 * Two kinds of event subject, Flat and Car, numbered from 1.
 */
using System.ComponentModel;

namespace rental
{
    public enum EventType
    {
        [Description("Flat")]
        Flat = 1,

        [Description("Car")]
        Car = 2,
    }

}
