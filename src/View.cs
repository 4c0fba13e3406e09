using System;
using CoreGraphics;
using UIKit;

namespace Shared
{
    /// <summary>
    /// Base of every view: a subclass stores its native view in uiView, and the view is placed
    /// through the frame of RealView.
    /// </summary>
    public class View
    {
        public UIView uiView;
        public EventHandler<MouseEventArgs> MouseDownEventHandler;
        public EventHandler<MouseEventArgs> MouseMoveEventHandler;
        public EventHandler<MouseEventArgs> MouseUpEventHandler;

        /// <summary>
        /// The native view a parent places.
        /// </summary>
        public virtual UIView RealView
        {
            get { return uiView; }
        }

        public virtual int X
        {
            get { return (int)RealView.Frame.X; }
            set
            {
                var frame = RealView.Frame;
                frame.X = value;
                RealView.Frame = frame;
            }
        }

        public virtual int Y
        {
            get { return (int)RealView.Frame.Y; }
            set
            {
                var frame = RealView.Frame;
                frame.Y = value;
                RealView.Frame = frame;
            }
        }

        public virtual int Width
        {
            get { return (int)RealView.Frame.Width; }
            set
            {
                var frame = RealView.Frame;
                frame.Width = value;
                RealView.Frame = frame;
            }
        }

        public virtual int Height
        {
            get { return (int)RealView.Frame.Height; }
            set
            {
                var frame = RealView.Frame;
                frame.Height = value;
                RealView.Frame = frame;
            }
        }

        public int Bottom
        {
            get { return Y + Height; }
        }

        /// <summary>
        /// Tells the view's users of a touch at the point; Cancel ends the touch as Up does.
        /// </summary>
        public virtual void TouchEvent(EventActions action, CGPoint point)
        {
            var args = new MouseEventArgs() { X = (float)point.X, Y = (float)point.Y };
            switch (action)
            {
                case EventActions.Down:
                    MouseDownEventHandler?.Invoke(this, args);
                    break;
                case EventActions.Move:
                    MouseMoveEventHandler?.Invoke(this, args);
                    break;
                default:
                    MouseUpEventHandler?.Invoke(this, args);
                    break;
            }
        }
    }
}
