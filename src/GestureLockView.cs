/*
 * Wraps a native RENVETOGestureLockView pattern-lock control as a framework View, keeping it in
 * the base uiView. Geometry setters rebuild the native frame, color setters convert packed
 * 0xAARRGGBB values, and a nested delegate installed in the constructor passes each completed
 * gesture to OnLockVerifyEvent, while showCorrectStatus switches the native error display.
 */
using System;
using Shared.IOS.TBL;
using UIKit;

namespace Shared
{
    public class GestureLockView : View
    {
        /// <summary>
        /// Receives the selection string and count from the native control; when null, the result
        /// is dropped.
        /// </summary>
        public Action<String, int> OnLockVerifyEvent;
        private OnLockVerifyListener mOnLockVerifyListener;

        private RENVETOGestureLockView mRENVETOGestureLockView
        {
            set { uiView = value; }
            get { return uiView as RENVETOGestureLockView; }
        }

        public GestureLockView()
        {
            mRENVETOGestureLockView = new RENVETOGestureLockView();
            mRENVETOGestureLockView.Delegate = new OnLockVerifyListener(this);
        }

        /// <summary>
        /// Called after each of X, Y, Width and Height changes, with the whole current rectangle.
        /// </summary>
        private void RefreshFrame()
        {
            mRENVETOGestureLockView.InitWithFrameLockView(new CoreGraphics.CGRect(X, Y, Width, Height));
        }

        public override int Width
        {
            get => base.Width;
            set
            {
                base.Width = value;
                RefreshFrame();
            }
        }

        public override int Height
        {
            get => base.Height;
            set
            {
                base.Height = value;
                RefreshFrame();
            }
        }

        public override int X
        {
            get => base.X;
            set
            {
                base.X = value;
                RefreshFrame();
            }
        }

        public override int Y
        {
            get => base.Y;
            set
            {
                base.Y = value;
                RefreshFrame();
            }
        }

        public uint LockViewCorrectColor
        {
            set
            {
                // Bytes come out blue, green, red, alpha on a little-endian device, so 0xFF00FF00
                // gives opaque green selected lines.
                byte[] bgra = BitConverter.GetBytes(value);
                mRENVETOGestureLockView.SelectedLineColor = UIColor.FromRGBA(bgra[2], bgra[1], bgra[0], bgra[3]);
            }
        }

        public uint LockViewErrorColor
        {
            set
            {
                byte[] bgra = BitConverter.GetBytes(value);
                mRENVETOGestureLockView.ErrorLineColor = UIColor.FromRGBA(bgra[2], bgra[1], bgra[0], bgra[3]);
            }
        }

        /// <summary>
        /// Inverted onto the native flag: passing false turns the error display on.
        /// </summary>
        public void showCorrectStatus(bool isTrue)
        {
            mRENVETOGestureLockView.ShowErrorStatus = !isTrue;
        }

        public class OnLockVerifyListener : SSGestureLockViewDelegate
        {
            [Weak]
            private GestureLockView _GestureLockView;

            public OnLockVerifyListener(GestureLockView view)
            {
                this._GestureLockView = view;
            }

            /// <summary>
            /// Forwards both arguments unchanged to the owner's event.
            /// </summary>
            public override void onDidSelectedGestureLockView(String selectNumStr, int selectCount)
            {
                _GestureLockView.OnLockVerifyEvent?.Invoke(selectNumStr, selectCount);
            }
        }
    }
}
