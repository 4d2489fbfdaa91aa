/*
 * Event arguments that pair an EEventType value with an EArgs payload.
 */
using System;

namespace Generic.Events.Args
{
    public class EEventArgs : EventArgs
    {
        public EArgs ARGS { get; set; }
        public EEventType Event { get; set; }
    }
}
