/*
 * A hidden overlay showing a centered text label with an activity spinner to its left, used as a
 * loading indicator inside a parent view. Start and Hide change visibility, spinner animation and
 * stacking order together, while ShowProgress and HideProgress toggle only the spinner.
 */
using System;
using UIKit;

namespace Shared
{
    class IosRefreshLoading : UIView
    {
        UIActivityIndicatorView activitySpinner = new UIActivityIndicatorView(UIActivityIndicatorViewStyle.White);
        public UILabel uiLabel = new UILabel();

        UIColor lodingColor;

        public IosRefreshLoading(CoreGraphics.CGRect frame)
        {
            Frame = frame;
            Hidden = true;
            AutoresizingMask = UIViewAutoresizing.FlexibleLeftMargin
                               | UIViewAutoresizing.FlexibleWidth
                               | UIViewAutoresizing.FlexibleRightMargin
                               | UIViewAutoresizing.FlexibleTopMargin
                               | UIViewAutoresizing.FlexibleHeight
                               | UIViewAutoresizing.FlexibleBottomMargin;
            uiLabel.Frame = new CoreGraphics.CGRect(0, 0, 120, 50);

            // Centered once from the frame passed to the constructor.
            uiLabel.Center = new CoreGraphics.CGPoint(Frame.Width / 2, Frame.Height / 2);

            AddSubview(uiLabel);

            uiLabel.BackgroundColor = UIColor.Clear;
            uiLabel.TextColor = UIColor.LightGray;
            uiLabel.TextAlignment = UITextAlignment.Center;

            activitySpinner.Frame = new CoreGraphics.CGRect(0, 0, 40, 40);
            // The spinner's center sits 30 points left of the label's left edge; with a 375-wide
            // frame the label spans 127.5 to 247.5 and the spinner centers at 97.5.
            activitySpinner.Center = new CoreGraphics.CGPoint(uiLabel.Frame.X - 30, Frame.Height / 2);
            AddSubview(activitySpinner);

            activitySpinner.Color = UIColor.LightGray;
            activitySpinner.BackgroundColor = UIColor.Clear;


        }

        public void Start()
        {
            // Without a parent the call does nothing, since it needs the superview to reorder
            // itself.
            if (Superview == null)
            {
                return;
            }
            // A dark, nearly opaque background replaces any earlier one on each start.
            this.BackgroundColor = UIColor.FromRGBA(50, 50, 50, 240);
            Hidden = false;
            activitySpinner.StartAnimating();
            Superview.BringSubviewToFront(this);
        }

        public void Hide()
        {
            if (Superview == null)
            {
                return;
            }
            Hidden = true;
            activitySpinner.StopAnimating();
            // Sent behind its siblings so it no longer covers them.
            Superview.SendSubviewToBack(this);
        }

        /// <summary>
        /// Packed 0xAARRGGBB, applied to both the spinner and the label text.
        /// </summary>
        public UInt32 LodingColor
        {
            set
            {
                byte[] bgra = BitConverter.GetBytes(value);
                lodingColor = UIColor.FromRGBA(bgra[2], bgra[1], bgra[0], bgra[3]);

                activitySpinner.Color = lodingColor;

                uiLabel.TextColor = lodingColor;
            }
        }

        /// <summary>
        /// Only the spinner changes; the overlay's own Hidden flag is left alone.
        /// </summary>
        public void ShowProgress()
        {
            activitySpinner.Hidden = false;
            activitySpinner.StartAnimating();
        }

        public void HideProgress()
        {
            activitySpinner.StopAnimating();
            activitySpinner.Hidden = true;
        }
    }
}
