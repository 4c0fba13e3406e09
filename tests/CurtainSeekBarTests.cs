/*
 * Checks that each curtain slider wrapper passes range and progress to its native control, and
 * turns a native drag into start, change and stop events with the wrapper's Progress following.
 */
using System.Collections.Generic;
using Shared.IOS.TBL;
using Xunit;

namespace Shared.Tests
{
    public class CurtainSeekBarTests
    {
        /// <summary>
        /// xunit builds a new instance per test, so this list starts empty in each.
        /// </summary>
        private readonly List<string> events = new List<string>();

        [Fact]
        public void CurtainSeekBarSendsRangeAndProgressAndReportsADrag()
        {
            var bar = new CurtainSeekBar();
            var native = (HDLOACCurtainSeekBar)bar.RealView;
            bar.MaxValue = 80;
            // Setting only the maximum keeps the native minimum at 0, so the pair arrives as (0,
            // 80).
            Assert.Equal((0, 80), (native.MinValue, native.MaxValue));
            bar.MinValue = 20;
            Assert.Equal((20, 80), (native.MinValue, native.MaxValue));
            bar.MaxValue = 90;
            Assert.Equal((20, 90), (native.MinValue, native.MaxValue));
            bar.Progress = 50;
            Assert.Equal(50, (int)native.MProgress);

            bar.OnStartTrackingTouchEvent += (s, started) => events.Add("start " + started);
            bar.OnProgressChangedEvent += (s, progress) => events.Add("changed " + progress);
            bar.OnStopTrackingTouchEvent += (s, progress) => events.Add("stop " + progress);
            native.Drag(30, 65);
            // The start event carries true; each dragged value within 20..90 passes unchanged, and
            // the stop repeats the last, 65.
            Assert.Equal(new[] { "start True", "changed 30", "changed 65", "stop 65" }, events);
            Assert.Equal(65, bar.Progress);
        }

        [Fact]
        public void CurtainRollSeekBarSendsRangeAndProgressAndReportsADrag()
        {
            var bar = new CurtainRollSeekBar();
            var native = (RENVETORollCurtainSeekBar)bar.RealView;
            bar.MinValue = 20;
            // The native maximum defaults to 100, so setting only the minimum gives (20, 100).
            Assert.Equal((20, 100), (native.MinValue, native.MaxValue));
            bar.MaxValue = 80;
            Assert.Equal((20, 80), (native.MinValue, native.MaxValue));
            bar.MinValue = 10;
            Assert.Equal((10, 80), (native.MinValue, native.MaxValue));
            bar.Progress = 50;
            // Progress 50 lies inside 10..80, so it reaches the native control unclamped.
            Assert.Equal(50, (int)native.MProgress);

            bar.OnStartTrackingTouchEvent += (s, started) => events.Add("start " + started);
            bar.OnProgressChangedEvent += (s, progress) => events.Add("changed " + progress);
            bar.OnStopTrackingTouchEvent += (s, progress) => events.Add("stop " + progress);
            native.Drag(30, 65);
            Assert.Equal(new[] { "start True", "changed 30", "changed 65", "stop 65" }, events);
            Assert.Equal(65, bar.Progress);
        }
    }
}
