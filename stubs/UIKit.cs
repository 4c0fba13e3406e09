// Stand-in for Apple's UIKit as .NET for iOS binds it, which can't be had on this machine: the members
// that src/ calls, views as plain objects in a tree with nothing drawn, and a person's input where a
// finger would touch the screen (UIScrollView.Drag, a UITouch made at a point).
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace UIKit
{
    [Flags]
    public enum UIViewAutoresizing
    {
        None = 0,
        FlexibleLeftMargin = 1,
        FlexibleWidth = 2,
        FlexibleRightMargin = 4,
        FlexibleTopMargin = 8,
        FlexibleHeight = 16,
        FlexibleBottomMargin = 32
    }

    public enum UITextAlignment
    {
        Left,
        Center,
        Right
    }

    public enum UIActivityIndicatorViewStyle
    {
        WhiteLarge,
        White,
        Gray
    }

    /// <summary>
    /// A colour as its 0-255 red, green, blue and alpha parts; equal when the parts are.
    /// </summary>
    public record UIColor(int Red, int Green, int Blue, int Alpha)
    {
        public static UIColor Clear { get; } = new UIColor(0, 0, 0, 0);
        public static UIColor LightGray { get; } = new UIColor(170, 170, 170, 255);
        public static UIColor Black { get; } = new UIColor(0, 0, 0, 255);

        public static UIColor FromRGBA(int red, int green, int blue, int alpha)
        {
            return new UIColor(red, green, blue, alpha);
        }
    }

    public class UIView : NSObject
    {
        private readonly List<UIView> subviews = new List<UIView>();

        public CGRect Frame { get; set; }
        public bool Hidden { get; set; }
        public nint Tag { get; set; }
        public UIColor BackgroundColor { get; set; }
        public UIViewAutoresizing AutoresizingMask { get; set; }
        public UIView Superview { get; private set; }

        public UIView[] Subviews
        {
            get { return subviews.ToArray(); }
        }

        public CGPoint Center
        {
            get { return new CGPoint(Frame.X + Frame.Width / 2, Frame.Y + Frame.Height / 2); }
            set { Frame = new CGRect(value.X - Frame.Width / 2, value.Y - Frame.Height / 2, Frame.Width, Frame.Height); }
        }

        public virtual void AddSubview(UIView view)
        {
            view.RemoveFromSuperview();
            subviews.Add(view);
            view.Superview = this;
        }

        public void RemoveFromSuperview()
        {
            Superview?.subviews.Remove(this);
            Superview = null;
        }

        public void BringSubviewToFront(UIView view)
        {
            if (subviews.Remove(view))
            {
                subviews.Add(view);
            }
        }

        public void SendSubviewToBack(UIView view)
        {
            if (subviews.Remove(view))
            {
                subviews.Insert(0, view);
            }
        }

        public virtual void TouchesBegan(NSSet touches, UIEvent evt)
        {
        }

        public virtual void TouchesMoved(NSSet touches, UIEvent evt)
        {
        }

        public virtual void TouchesEnded(NSSet touches, UIEvent evt)
        {
        }

        public virtual void TouchesCancelled(NSSet touches, UIEvent evt)
        {
        }
    }

    public class UILabel : UIView
    {
        public string Text { get; set; }
        public UIColor TextColor { get; set; }
        public UITextAlignment TextAlignment { get; set; }
    }

    public class UIImageView : UIView
    {
    }

    public class UIActivityIndicatorView : UIView
    {
        public UIActivityIndicatorView(UIActivityIndicatorViewStyle style)
        {
        }

        public UIColor Color { get; set; }

        /// <summary>
        /// Nothing is drawn here, so the spinner has nothing to animate.
        /// </summary>
        public void StartAnimating()
        {
        }

        public void StopAnimating()
        {
        }
    }

    public class DraggingEventArgs : EventArgs
    {
    }

    public class UIScrollView : UIView
    {
        private CGPoint contentOffset;

        public event EventHandler Scrolled;
        public event EventHandler DraggingStarted;
        public event EventHandler<DraggingEventArgs> DraggingEnded;

        public bool ScrollEnabled { get; set; } = true;
        public bool Decelerating { get; private set; }
        public CGSize ContentSize { get; set; }

        /// <summary>
        /// Setting it scrolls the view and raises Scrolled, as UIKit does.
        /// </summary>
        public CGPoint ContentOffset
        {
            get { return contentOffset; }
            set
            {
                contentOffset = value;
                Scrolled?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SetContentOffset(CGPoint contentOffset, bool animated)
        {
            ContentOffset = contentOffset;
        }

        /// <summary>
        /// A person's drag: the content is pulled to each vertical offset in turn (negative pulls
        /// down past the top), then the finger lifts. Nothing happens while ScrollEnabled is false.
        /// </summary>
        public void Drag(params nfloat[] offsetsY)
        {
            if (!ScrollEnabled)
            {
                return;
            }
            DraggingStarted?.Invoke(this, EventArgs.Empty);
            foreach (var y in offsetsY)
            {
                ContentOffset = new CGPoint(ContentOffset.X, y);
            }
            DraggingEnded?.Invoke(this, new DraggingEventArgs());
        }
    }

    public class UIEvent : NSObject
    {
    }

    /// <summary>
    /// A finger on the screen at a point, given in the coordinates of the view it touches.
    /// </summary>
    public class UITouch : NSObject
    {
        private readonly CGPoint location;

        public UITouch(CGPoint location)
        {
            this.location = location;
        }

        public CGPoint LocationInView(UIView view)
        {
            return location;
        }
    }

    public class UIViewController : NSObject
    {
        public UIViewController PresentedViewController { get; private set; }

        public void PresentViewController(UIViewController viewControllerToPresent, bool animated, Action completionHandler)
        {
            PresentedViewController = viewControllerToPresent;
            completionHandler?.Invoke();
        }
    }

    /// <summary>
    /// The device's screen, a 375 x 667 point phone.
    /// </summary>
    public class UIScreen : NSObject
    {
        public static UIScreen MainScreen { get; } = new UIScreen();

        public CGRect Bounds { get; } = new CGRect(0, 0, 375, 667);
    }

    public class UIApplication : NSObject
    {
        public static UIApplication SharedApplication { get; } = new UIApplication();
    }
}
