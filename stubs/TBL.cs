// Stand-in for Shared.IOS.TBL, the native binding of the slider and gesture-lock controls, which can't
// be had on this machine. Written from its callers in src/ only: the controls keep what they are set to,
// draw nothing, and take a person's input through one method each (DrawPattern, Drag).
using System;
using CoreGraphics;
using Foundation;
using UIKit;

namespace Shared.IOS.TBL
{
    public class SSGestureLockViewDelegate : NSObject
    {
        public virtual void onDidSelectedGestureLockView(string selectNumStr, int selectCount)
        {
        }
    }

    public class RENVETOGestureLockView : UIView
    {
        public SSGestureLockViewDelegate Delegate { get; set; }
        public UIColor SelectedLineColor { get; set; }
        public UIColor ErrorLineColor { get; set; }
        public bool ShowErrorStatus { get; set; }

        public void InitWithFrameLockView(CGRect frame)
        {
            Frame = frame;
        }

        /// <summary>
        /// A person draws a pattern through these points of the 3x3 grid, in order; the delegate gets
        /// their numbers as one string and their count.
        /// </summary>
        public void DrawPattern(params int[] points)
        {
            Delegate?.onDidSelectedGestureLockView(string.Concat(points), points.Length);
        }
    }

    public class RENVETOSeekBarProgressChangedDelegate : NSObject
    {
        public virtual void OnProgressChanged(int mProgress)
        {
        }

        public virtual void OnStartTrackingTouch()
        {
        }

        public virtual void OnStopTrackingTouch(int mProgress)
        {
        }
    }

    /// <summary>
    /// What both native curtain sliders share in this stand-in.
    /// </summary>
    public class CurtainSeekBarBase : UIView
    {
        public RENVETOSeekBarProgressChangedDelegate MProgressChangedDelegate { get; set; }
        public int MinValue { get; private set; }
        public int MaxValue { get; private set; } = 100;
        public nfloat MProgress { get; private set; }
        public string ProgressBarUnitSring { get; private set; }
        public int CurtainPadding { get; private set; }
        public int CurtainPaddingTop { get; private set; }
        public bool Offline { get; private set; }
        public UIColor MProgressTextColor { get; set; }
        public nfloat MProgressTextSize { get; set; }
        public bool IsClickable { get; set; } = true;
        public bool IsProgressTextShow { get; set; } = true;

        public void InitWithFrameSeekBar(CGRect frame)
        {
            Frame = frame;
        }

        public void SetProgressBarUnitSring(string unit)
        {
            ProgressBarUnitSring = unit;
        }

        public void SetMinAndMaxValue(int min, int max)
        {
            MinValue = min;
            MaxValue = max;
        }

        /// <summary>
        /// Kept within MinValue..MaxValue.
        /// </summary>
        public void SetProgress(int progress)
        {
            MProgress = Math.Min(Math.Max(progress, MinValue), MaxValue);
        }

        public void SetCurtainPadding(int padding)
        {
            CurtainPadding = padding;
        }

        public void SetCurtainPaddingTop(int padding)
        {
            CurtainPaddingTop = padding;
        }

        public void SetOffline(bool offline)
        {
            Offline = offline;
        }

        /// <summary>
        /// A person drags the thumb through these values, each kept within the range, and lifts the
        /// finger at the last. Nothing happens unless IsClickable.
        /// </summary>
        public void Drag(params int[] values)
        {
            if (!IsClickable)
            {
                return;
            }
            MProgressChangedDelegate?.OnStartTrackingTouch();
            foreach (var value in values)
            {
                SetProgress(value);
                MProgressChangedDelegate?.OnProgressChanged((int)MProgress);
            }
            MProgressChangedDelegate?.OnStopTrackingTouch((int)MProgress);
        }
    }

    public class RENVETORollCurtainSeekBar : CurtainSeekBarBase
    {
    }

    public class HDLOACCurtainSeekBar : CurtainSeekBarBase
    {
    }
}
