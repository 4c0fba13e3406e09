/*
 * Checks the pull-to-refresh layout through its native scroll view: how children stack and size
 * the content, when a pull past 40 points starts a refresh and shifts the children, and how
 * scrolls and touches reach the layout's handlers. Each test gets a new layout 100 high whose
 * refresh action counts calls.
 */
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using Xunit;

namespace Shared.Tests
{
    public class VerticalRefreshScrolViewLayoutTests
    {
        private readonly VerticalRefreshScrolViewLayout layout = new VerticalRefreshScrolViewLayout { Height = 100 };
        private readonly List<View> children = new List<View>();
        private int refreshes;

        public VerticalRefreshScrolViewLayoutTests()
        {
            layout.BeginHeaderRefreshingAction = () => refreshes++;
        }

        private UIScrollView ScrollView
        {
            get { return (UIScrollView)layout.RealView; }
        }

        private UILabel HeaderLabel
        {
            // The header label is the one UILabel two levels below the scroll view;
            // SingleOrDefault gives null before a header exists.
            get { return ScrollView.Subviews.SelectMany(v => v.Subviews).OfType<UILabel>().SingleOrDefault(); }
        }

        private void AddChildren(params int[] heights)
        {
            foreach (var height in heights)
            {
                var child = new CurtainSeekBar { Height = height };
                children.Add(child);
                layout.AddChidren(child);
            }
        }

        private IEnumerable<int> ChildrenY
        {
            get { return layout.viewList.Select(v => v.Y); }
        }

        [Fact]
        public void ChildrenStackFromTheTopAndContentSizeFollows()
        {
            AddChildren(10, 20, 30);
            // Each child sits at the sum of the heights above it: 0, then 10, then 10 + 20 = 30.
            Assert.Equal(new[] { 0, 10, 30 }, ChildrenY);
            // The 60 points of children are less than the layout's 100, so the content height is
            // the layout height plus one, 101.
            Assert.Equal(101, (int)ScrollView.ContentSize.Height);

            AddChildren(50);
            // Now the children total 110, above 101, so the content takes their sum.
            Assert.Equal(110, (int)ScrollView.ContentSize.Height);

            layout.RemoveAt(1);
            // Removing the 20-high child closes the gap: 0, 10, then 40; 90 points of children
            // fall back to 101.
            Assert.Equal(new[] { 0, 10, 40 }, ChildrenY);
            Assert.Equal(101, (int)ScrollView.ContentSize.Height);

            layout.RemoveAll();
            Assert.Empty(layout.viewList);
            Assert.Empty(ScrollView.Subviews);
        }

        [Fact]
        public void PullPast40ShowsTheHeaderAndRefreshesOnRelease()
        {
            AddChildren(10, 20);
            layout.MHeaderReadyRefreshText = "release";
            layout.MHeaderRefreshingText = "loading";
            (string, bool) headerWhilePulled = default;
            // Records the header text and whether its container is hidden at each scroll; a
            // missing label counts as hidden.
            layout.ScrolledEventHandler += (s, e) => headerWhilePulled = (HeaderLabel?.Text, HeaderLabel?.Superview.Hidden ?? true);

            ScrollView.Drag(-20, -50);
            // At -50 the last scroll sees the ready text shown; after release the text turns to
            // the refreshing one.
            Assert.Equal(("release", false), headerWhilePulled);
            Assert.Equal("loading", HeaderLabel.Text);
            Assert.Equal(1, refreshes);
            // While refreshing, the children are pushed down 40 points, from 0 and 10 to 40 and
            // 50.
            Assert.Equal(new[] { 40, 50 }, ChildrenY);

            layout.endHeaderRefreshing();
            Assert.True(HeaderLabel.Superview.Hidden);
            Assert.Equal(new[] { 0, 10 }, ChildrenY);
        }

        [Theory]
        [InlineData(-40, true, true)]
        [InlineData(-50, false, true)]
        [InlineData(-50, true, false)]
        public void NoRefreshWithinTheThresholdOrWhenRefreshOrScrollIsOff(int pull, bool canRefresh, bool scrollEnabled)
        {
            AddChildren(10);
            layout.IsCanHeaderRefresh = canRefresh;
            layout.ScrollEnabled = scrollEnabled;

            // A pull of exactly 40 does not pass the threshold, and refresh off or scroll off also
            // blocks a 50 pull.
            ScrollView.Drag(pull);
            Assert.Equal(0, refreshes);
            Assert.Equal(new[] { 0 }, ChildrenY);
        }

        [Fact]
        public void BeginHeaderRefreshingStartsOneRefreshAtATime()
        {
            AddChildren(10);
            layout.BeginHeaderRefreshing();
            // A second call while refreshing is ignored, so the count stays 1 until
            // endHeaderRefreshing.
            layout.BeginHeaderRefreshing();
            Assert.Equal(1, refreshes);
            Assert.Equal(new[] { 40 }, ChildrenY);

            layout.endHeaderRefreshing();
            layout.BeginHeaderRefreshing();
            Assert.Equal(2, refreshes);
        }

        [Fact]
        public void ScrollsAndTouchesReachTheLayoutsHandlers()
        {
            var seen = new List<string>();
            layout.ScrolledEventHandler += (s, e) => seen.Add($"scrolled {e.Y}");
            layout.MouseDownEventHandler += (s, e) => seen.Add($"down {e.X},{e.Y}");
            layout.MouseMoveEventHandler += (s, e) => seen.Add($"move {e.X},{e.Y}");
            layout.MouseUpEventHandler += (s, e) => seen.Add($"up {e.X},{e.Y}");

            ScrollView.Drag(-10, -30, 0);
            ScrollView.TouchesBegan(Touch(5, 7), new UIEvent());
            ScrollView.TouchesMoved(Touch(6, 8), new UIEvent());
            ScrollView.TouchesEnded(Touch(6, 9), new UIEvent());
            // A cancelled touch reaches the up handler, matching the default case of
            // View.TouchEvent.
            ScrollView.TouchesCancelled(Touch(1, 2), new UIEvent());
            Assert.Equal(new[] { "scrolled -10", "scrolled -30", "scrolled 0", "down 5,7", "move 6,8", "up 6,9", "up 1,2" }, seen);
        }

        [Fact]
        public void ImageViewsAreDroppedUnlessTaggedIntMinValue()
        {
            var untagged = new View { uiView = new UIImageView() };
            var tagged = new View { uiView = new UIImageView { Tag = int.MinValue } };
            layout.AddChidren(untagged);
            layout.AddChidren(tagged);
            // Only the image view tagged int.MinValue ends up in the scroll view; the untagged one
            // is left out.
            Assert.Equal(new[] { tagged.uiView }, ScrollView.Subviews);
        }

        private static NSSet Touch(int x, int y)
        {
            return new NSSet(new UITouch(new CGPoint(x, y)));
        }
    }
}
