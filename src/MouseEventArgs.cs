/*
 * Carries a touch's coordinates to handlers and names the four phases a touch passes through.
 */
using System;

namespace Shared
{
    public class MouseEventArgs : EventArgs
    {
        public float X { get; set; }
        public float Y { get; set; }
    }

    public enum EventActions
    {
        Down,
        Move,
        Up,
        Cancel
    }
}
