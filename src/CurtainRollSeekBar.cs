/*
 * Wraps a native RENVETOGestureLockView-style native bar, RENVETORollCurtainSeekBar, as a
 * framework View, storing it in the base uiView so the rest of the UI treats it like any other
 * control. Setters forward configuration straight to the native bar, and every position or size
 * change rebuilds its frame. A nested listener is installed as the native delegate in the
 * constructor and turns native progress and touch callbacks into the three public event fields.
 */
using System;
using Shared.IOS.TBL;

namespace Shared
{
    public class CurtainRollSeekBar : View
    {
        private int minValue;
        private int maxValue = 100;
        /// <summary>
        /// Raised with the new value on every native progress change; the stop event below gets the
        /// progress at release.
        /// </summary>
        public EventHandler<int> OnProgressChangedEvent;
        public EventHandler<bool> OnStartTrackingTouchEvent;
        public EventHandler<int> OnStopTrackingTouchEvent;
        private OnProgressChangeListener mOnProgressChangeListener;
        /// <summary>
        /// Typed view of the base uiView; yields null if uiView holds any other view.
        /// </summary>
        private RENVETORollCurtainSeekBar mRENVETORollCurtainSeekBar
        {
            set { uiView = value; }
            get { return uiView as RENVETORollCurtainSeekBar; }
        }

        public CurtainRollSeekBar()
        {
            mRENVETORollCurtainSeekBar = new RENVETORollCurtainSeekBar();
            mRENVETORollCurtainSeekBar.MProgressChangedDelegate = new OnProgressChangeListener(this);
        }

        /// <summary>
        /// Re-initializes the native bar with the whole current rectangle, so setting X, Y, Width
        /// and Height in turn calls it four times, each with the latest values.
        /// </summary>
        private void RefreshFrame()
        {
            mRENVETORollCurtainSeekBar.InitWithFrameSeekBar(new CoreGraphics.CGRect(X, Y, Width, Height));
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
            set { mRENVETORollCurtainSeekBar.SetProgressBarUnitSring(value); }
        }

        /// <summary>
        /// Min and max are cached because the native call takes both; with the defaults, setting
        /// MaxValue to 50 sends (0, 50).
        /// </summary>
        public int MaxValue
        {
            set
            {
                maxValue = value;
                mRENVETORollCurtainSeekBar.SetMinAndMaxValue(minValue, maxValue);
            }
        }

        public int MinValue
        {
            set
            {
                minValue = value;
                mRENVETORollCurtainSeekBar.SetMinAndMaxValue(minValue, maxValue);
            }
        }

        //设置进度
        public int Progress
        {
            get
            {
                // Read back from the native bar rather than cached, so it reflects the user's
                // dragging.
                return (int)mRENVETORollCurtainSeekBar.MProgress;
            }
            set
            {
                mRENVETORollCurtainSeekBar.SetProgress(value);
            }
        }

        public int CurtainPaddingLeftRight
        {
            set
            {
                mRENVETORollCurtainSeekBar.SetCurtainPadding(value);
            }
        }

        public int CurtainPaddingTop
        {
            set
            {
                mRENVETORollCurtainSeekBar.SetCurtainPaddingTop(value);
            }
        }

        public bool IsOffline
        {
            set
            {
                mRENVETORollCurtainSeekBar.SetOffline(value);
            }
        }

        /// <summary>
        /// The value is read as 0xAARRGGBB: on a little-endian device GetBytes yields blue, green,
        /// red, alpha, so 0xFF336699 becomes FromRGBA(0x33, 0x66, 0x99, 0xFF).
        /// </summary>
        public uint ProgressTextColor
        {
            set
            {
                byte[] bgra = BitConverter.GetBytes(value);
                mRENVETORollCurtainSeekBar.MProgressTextColor = UIKit.UIColor.FromRGBA(bgra[2], bgra[1], bgra[0], bgra[3]);
            }
        }

        public int ProgressTextSize
        {
            set
            {
                mRENVETORollCurtainSeekBar.MProgressTextSize = value;
            }
        }

        public bool IsClickable
        {
            set
            {
                mRENVETORollCurtainSeekBar.IsClickable = value;
            }
        }
        public bool IsProgressTextShow
        {
            set
            {
                mRENVETORollCurtainSeekBar.IsProgressTextShow = value;
            }
        }

        /// <summary>
        /// Forwards native delegate callbacks to the owning wrapper's event fields; the listener
        /// itself, not the wrapper, is passed as sender.
        /// </summary>
        public class OnProgressChangeListener : RENVETOSeekBarProgressChangedDelegate
        {

            /// <summary>
            /// Back-reference to the wrapper whose event fields receive the callbacks.
            /// </summary>
            [Weak]
            private CurtainRollSeekBar _CurtainRollSeekBar;

            public OnProgressChangeListener(CurtainRollSeekBar view)
            {
                this._CurtainRollSeekBar = view;
            }

            public override void OnProgressChanged(int mProgress)
            {
                _CurtainRollSeekBar.OnProgressChangedEvent?.Invoke(this, mProgress);
            }

            public override void OnStartTrackingTouch()
            {
                // The native start callback carries no data, so this event always sends true.
                _CurtainRollSeekBar.OnStartTrackingTouchEvent?.Invoke(this, true);
            }

            public override void OnStopTrackingTouch(int mProgress)
            {
                _CurtainRollSeekBar.OnStopTrackingTouchEvent?.Invoke(this, mProgress);
            }
        }
    }
}
