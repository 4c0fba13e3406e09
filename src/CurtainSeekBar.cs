/*
 * Adapts a native HDLOACCurtainSeekBar to the framework's View type by keeping it in the base
 * uiView. Property setters push values straight to the native control, caching only the min and
 * max, while any change to X, Y, Width or Height re-initializes the native frame. In the
 * constructor a nested listener becomes the native delegate and relays progress and touch
 * callbacks to the public event fields.
 */
using System;
using Shared.IOS.TBL;

namespace Shared
{
    public class CurtainSeekBar : View
    {
        private int minValue;
        private int maxValue = 100;
        /// <summary>
        /// Fires for each native progress change with the new value.
        /// </summary>
        public EventHandler<int> OnProgressChangedEvent;
        public EventHandler<bool> OnStartTrackingTouchEvent;
        public EventHandler<int> OnStopTrackingTouchEvent;
        private OnProgressChangeListener mOnProgressChangeListener;
        /// <summary>
        /// Casts uiView back to the native type; null if uiView holds another view.
        /// </summary>
        private HDLOACCurtainSeekBar mHDLOACCurtainSeekBar
        {
            set { uiView = value; }
            get { return uiView as HDLOACCurtainSeekBar; }
        }

        public CurtainSeekBar()
        {
            mHDLOACCurtainSeekBar = new HDLOACCurtainSeekBar();
            mHDLOACCurtainSeekBar.MProgressChangedDelegate = new OnProgressChangeListener(this);
        }

        /// <summary>
        /// Passes the full current rectangle each time, so every single geometry setter rebuilds
        /// the native frame.
        /// </summary>
        private void RefreshFrame()
        {
            mHDLOACCurtainSeekBar.InitWithFrameSeekBar(new CoreGraphics.CGRect(X, Y, Width, Height));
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

        public string ProgressBarUnitSring
        {
            set { mHDLOACCurtainSeekBar.SetProgressBarUnitSring(value); }
        }

        /// <summary>
        /// Both bounds default to 0 and 100 and are resent together; setting MinValue to 10 without
        /// touching MaxValue sends (10, 100).
        /// </summary>
        public int MaxValue
        {
            set
            {
                maxValue = value;
                mHDLOACCurtainSeekBar.SetMinAndMaxValue(minValue, maxValue);
            }
        }

        public int MinValue
        {
            set
            {
                minValue = value;
                mHDLOACCurtainSeekBar.SetMinAndMaxValue(minValue, maxValue);
            }
        }

        public int Progress
        {
            get
            {
                // Read from the native control each time, so it follows the user's dragging.
                return (int)mHDLOACCurtainSeekBar.MProgress;
            }
            set
            {
                mHDLOACCurtainSeekBar.SetProgress(value);
            }
        }

        public int CurtainPaddingLeftRight
        {
            set
            {
                mHDLOACCurtainSeekBar.SetCurtainPadding(value);
            }
        }

        public int CurtainPaddingTop
        {
            set
            {
                mHDLOACCurtainSeekBar.SetCurtainPaddingTop(value);
            }
        }

        public bool IsOffline
        {
            set
            {
                mHDLOACCurtainSeekBar.SetOffline(value);
            }
        }

        /// <summary>
        /// Interpreted as 0xAARRGGBB: GetBytes on a little-endian device gives the low byte first,
        /// so 0x80FF0000 maps to red 255, green 0, blue 0, alpha 128.
        /// </summary>
        public uint ProgressTextColor
        {
            set
            {
                byte[] bgra = BitConverter.GetBytes(value);
                mHDLOACCurtainSeekBar.MProgressTextColor = UIKit.UIColor.FromRGBA(bgra[2], bgra[1], bgra[0], bgra[3]);
            }
        }

        public int ProgressTextSize
        {
            set
            {
                mHDLOACCurtainSeekBar.MProgressTextSize = value;
            }
        }

        public bool IsClickable
        {
            set
            {
                mHDLOACCurtainSeekBar.IsClickable = value;
            }
        }
        public bool IsProgressTextShow
        {
            set
            {
                mHDLOACCurtainSeekBar.IsProgressTextShow = value;
            }
        }

        /// <summary>
        /// Relays native callbacks to the owner's event fields, with this listener as sender.
        /// </summary>
        public class OnProgressChangeListener : RENVETOSeekBarProgressChangedDelegate
        {

            [Weak]
            private CurtainSeekBar _CurtainSeekBar;

            public OnProgressChangeListener(CurtainSeekBar view)
            {
                this._CurtainSeekBar = view;
            }

            public override void OnProgressChanged(int mProgress)
            {
                _CurtainSeekBar.OnProgressChangedEvent?.Invoke(this, mProgress);
            }

            public override void OnStartTrackingTouch()
            {
                // Always reports true, since the native start callback has no argument.
                _CurtainSeekBar.OnStartTrackingTouchEvent?.Invoke(this, true);
            }

            /// <summary>
            /// Gets the progress value at the moment the touch is released.
            /// </summary>
            public override void OnStopTrackingTouch(int mProgress)
            {
                _CurtainSeekBar.OnStopTrackingTouchEvent?.Invoke(this, mProgress);
            }
        }
    }
}
