/*
 * Checks that the lock wrapper places its native view, reports drawn patterns, turns colour
 * numbers into native colours and forwards the status flag.
 */
using CoreGraphics;
using Shared.IOS.TBL;
using UIKit;
using Xunit;

namespace Shared.Tests
{
    public class GestureLockViewTests
    {
        [Fact]
        public void PlacesTheNativeLockAndForwardsPatternColoursAndStatus()
        {
            var view = new GestureLockView { X = 10, Y = 20, Width = 300, Height = 310 };
            var native = (RENVETOGestureLockView)view.RealView;
            Assert.Equal(new CGRect(10, 20, 300, 310), native.Frame);

            (string, int) drawn = default;
            view.OnLockVerifyEvent = (pattern, count) => drawn = (pattern, count);
            native.DrawPattern(0, 4, 8, 5);
            // The points join into one string with their count, so 0, 4, 8, 5 gives ("0485", 4).
            Assert.Equal(("0485", 4), drawn);

            view.LockViewCorrectColor = 0xFF20FF00;
            view.LockViewErrorColor = 0x80FF2040;
            Assert.Equal(UIColor.FromRGBA(32, 255, 0, 255), native.SelectedLineColor);
            // Colours are read as alpha, red, green, blue bytes: 0x80FF2040 gives red 255, green
            // 32, blue 64, alpha 128.
            Assert.Equal(UIColor.FromRGBA(255, 32, 64, 128), native.ErrorLineColor);

            view.showCorrectStatus(false);
            // The flag is inverted: a false correct status shows the error status.
            Assert.True(native.ShowErrorStatus);
            view.showCorrectStatus(true);
            Assert.False(native.ShowErrorStatus);
        }
    }
}
