/*
 * Lays child views out in a vertical stack inside a UIScrollView and adds pull-to-refresh with a
 * header strip above the content. The inner scroll view watches the content offset: pulling more
 * than 40 points past the top fires AlreadyToTopAction, which shows the header with ready text,
 * and releasing that drag fires AlreadyToTopUpAction, which starts the spinner and calls
 * BeginHeaderRefreshingAction. The refresh stays active until the owner calls endHeaderRefreshing,
 * which hides the header. Every add or remove of a child reruns ReLocation so positions and
 * content size follow the child list.
 */
using System;
using CoreGraphics;
using Foundation;

using UIKit;

namespace Shared
{
    public class VerticalRefreshScrolViewLayout : ViewGroup
    {
        /// <summary>
        /// Invoked once when a refresh starts, by pull-and-release or by BeginHeaderRefreshing; no
        /// new refresh starts until endHeaderRefreshing clears the flag.
        /// </summary>
        public Action BeginHeaderRefreshingAction;
        /// <summary>
        /// Receives the scroll view as sender and its content offset as X and Y on every scroll.
        /// </summary>
        public EventHandler<MouseEventArgs> ScrolledEventHandler;

        private IosRefreshLoading mHeaderLoadingView;
        public VerticalRefreshScrolViewLayout()
        {
            viewGroup = new MyVerticalRefreshScrolViewLayout(this);
            realViewGroup = viewGroup;
            // The header is as wide as the application and 40 high, placed at y = -40 so it sits
            // just above the content origin.
            this.mHeaderLoadingView = new IosRefreshLoading(new CGRect(0, 0, Application.CurrentWidth, 40));
            var headerLoadingViewFrame = this.mHeaderLoadingView.Frame;
            headerLoadingViewFrame.Y = -40;
            headerLoadingViewFrame.X = 0;
            this.mHeaderLoadingView.Frame = headerLoadingViewFrame;
            mHeaderLoadingView.BackgroundColor = UIColor.Black;
            (viewGroup as MyVerticalRefreshScrolViewLayout).AlreadyToTopAction += () =>
            {
                this.ShowHeaderLoadingView();
            };

            (viewGroup as MyVerticalRefreshScrolViewLayout).AlreadyToTopUpAction += () =>
            {
                this.ShowHeaderAnimationBeginToRefresh();
            };
            this._isCanHeaderRefresh = true;
        }

        bool bAddHeaderView;

        /// <summary>
        /// The header is added to the scroll view on the first call, before the enable check;
        /// showing it is skipped while disabled or already refreshing, and otherwise the spinner is
        /// hidden and the ready text shown.
        /// </summary>
        private void ShowHeaderLoadingView()
        {
            if (!bAddHeaderView)
            {
                bAddHeaderView = true;
                viewGroup.AddSubview(this.mHeaderLoadingView);
            }

            if (!this.IsCanHeaderRefresh)
            {
                return;
            }

            if (this.IsHeaderRefreshing)
            {
                return;
            }
            if (!this.IsHeaderShow)
            {
                this.IsHeaderShow = true;
                this.mHeaderLoadingView.HideProgress();
                this.SetHeaderLoadingViewText(_mHeaderReadyRefreshText);
                this.mHeaderLoadingView.Hidden = false;
            }
        }

        /// <summary>
        /// The IsHeaderRefreshing guard makes the start callback fire once per refresh even if the
        /// user pulls again while it runs.
        /// </summary>
        private void ShowHeaderAnimationBeginToRefresh()
        {
            if (!IsCanHeaderRefresh)
            {
                return;
            }
            if (!this.IsHeaderRefreshing)
            {
                this.mHeaderLoadingView.ShowProgress();
                this.SetHeaderLoadingViewText(_mHeaderRefreshingText);
                this.IsHeaderRefreshing = true;
                this.BeginHeaderRefreshingAction?.Invoke();
            }
        }

        private void SetHeaderLoadingViewText(String mes)
        {
            this.mHeaderLoadingView.uiLabel.Text = mes;
        }

        /// <summary>
        /// IsHeaderShow is reset only when set, so the animated scroll back to the top happens only
        /// if the header was open.
        /// </summary>
        private void HideHeaderLoadingView()
        {
            if (this.IsHeaderShow)
            {
                this.IsHeaderShow = false;
            }
            this.mHeaderLoadingView.Hidden = true;
        }

        private String _mHeaderRefreshingText = "正在刷新...";
        public String MHeaderRefreshingText
        {
            set { _mHeaderRefreshingText = value; }
            get { return _mHeaderRefreshingText; }
        }


        private String _mHeaderReadyRefreshText = "松开立即刷新";
        public String MHeaderReadyRefreshText
        {
            set { _mHeaderReadyRefreshText = value; }
            get { return _mHeaderReadyRefreshText; }
        }


        private bool _isCanHeaderRefresh;
        public bool IsCanHeaderRefresh
        {
            set
            {
                this._isCanHeaderRefresh = value;
            }
            get
            {
                return this._isCanHeaderRefresh;
            }
        }

        /// <summary>
        /// Setting this relayouts children first, so the first child moves to y = 40 when shown,
        /// then animates the content offset to -90 when shown or 0 when hidden.
        /// </summary>
        private bool _isHeaderShow;
        public bool IsHeaderShow
        {
            set
            {
                this._isHeaderShow = value;

                ReLocation();

                if (this._isHeaderShow)
                {
                    var p = (viewGroup as MyVerticalRefreshScrolViewLayout).ContentOffset;
                    p.Y = -90;
                    (viewGroup as MyVerticalRefreshScrolViewLayout).SetContentOffset(p, true);
                }
                else
                {
                    var p = (viewGroup as MyVerticalRefreshScrolViewLayout).ContentOffset;
                    p.Y = 0;

                    (viewGroup as MyVerticalRefreshScrolViewLayout).SetContentOffset(p, true);
                }
            }
            get
            {
                return this._isHeaderShow;
            }
        }

        private bool _isHeaderRefreshing;
        public bool IsHeaderRefreshing
        {
            set
            {
                this._isHeaderRefreshing = value;
            }
            get
            {
                return this._isHeaderRefreshing;
            }
        }

        /// <summary>
        /// Runs the same two steps as a pull and release, in that order, so the header is visible
        /// before the callback fires.
        /// </summary>
        public void BeginHeaderRefreshing()
        {
            if (!this.IsCanHeaderRefresh)
            {
                return;
            }
            if (!this.IsHeaderRefreshing)
            {
                this.ShowHeaderLoadingView();
                this.ShowHeaderAnimationBeginToRefresh();
            }
        }

        /// <summary>
        /// Does nothing unless a refresh is running, so a second call has no effect.
        /// </summary>
        public void endHeaderRefreshing()
        {
            if (!this.IsCanHeaderRefresh)
            {
                return;
            }
            if (this.IsHeaderRefreshing)
            {
                this.HideHeaderLoadingView();
                this.IsHeaderRefreshing = false;
            }
        }

        /// <summary>
        /// Scroll view that turns offset and drag events into the two pull actions and forwards raw
        /// touches to the owner's TouchEvent.
        /// </summary>
        class MyVerticalRefreshScrolViewLayout : UIScrollView
        {
            public Action AlreadyToTopAction;
            public Action AlreadyToTopUpAction;
            public Action AlreadyToBottomAction;

            nfloat mLastX;
            nfloat mLastY;
            /// <summary>
            /// Set when a drag pulls past -40 and cleared only when the next drag starts, so
            /// AlreadyToTopAction fires at most once per drag.
            /// </summary>
            bool bAlreadyToTop;

            [Weak]
            private VerticalRefreshScrolViewLayout VerticalRefreshScrolViewLayout;

            public MyVerticalRefreshScrolViewLayout(VerticalRefreshScrolViewLayout VerticalRefreshScrolViewLayout)
            {
                this.VerticalRefreshScrolViewLayout = VerticalRefreshScrolViewLayout;
                this.Scrolled += (sender, e) =>
                 {
                     var contentYoffset = this.ContentOffset.Y;

                     // ContentOffset.Y goes negative when the content is pulled down past its top;
                     // -41 qualifies, -40 does not.
                     if (contentYoffset < -40)
                     {
                         if (!bAlreadyToTop)
                         {
                             bAlreadyToTop = true;
                             AlreadyToTopAction?.Invoke();
                         }
                     }
                     this.VerticalRefreshScrolViewLayout?.ScrolledEventHandler?.Invoke(this, new MouseEventArgs() { X = (float)this.ContentOffset.X, Y = (float)this.ContentOffset.Y });
                 };

                DraggingStarted += (object sender, EventArgs e) =>
                 {
                     bAlreadyToTop = false;
                 };
                DraggingEnded += (object sender, DraggingEventArgs e) =>
                {
                    // A release counts only if the same drag already crossed the threshold.
                    if (bAlreadyToTop)
                    {
                        AlreadyToTopUpAction?.Invoke();
                    }
                };
            }


            public override void TouchesBegan(NSSet touches, UIEvent evt)
            {
                Console.WriteLine("TouchesBegan");
                // Only one touch of the set is reported, in this view's coordinates.
                VerticalRefreshScrolViewLayout?.TouchEvent(EventActions.Down, (touches.AnyObject as UITouch).LocationInView(this));
            }

            public override void TouchesMoved(NSSet touches, UIEvent evt)
            {

                VerticalRefreshScrolViewLayout?.TouchEvent(EventActions.Move, (touches.AnyObject as UITouch).LocationInView(this));
            }

            public override void TouchesEnded(NSSet touches, UIEvent evt)
            {
                VerticalRefreshScrolViewLayout?.TouchEvent(EventActions.Up, (touches.AnyObject as UITouch).LocationInView(this));
            }

            public override void TouchesCancelled(NSSet touches, UIEvent evt)
            {
                VerticalRefreshScrolViewLayout?.TouchEvent(EventActions.Cancel, (touches.AnyObject as UITouch).LocationInView(this));
            }

            /// <summary>
            /// An image view is added only if its Tag is int.MinValue; any other image view is
            /// discarded, so an image view meant to appear here needs that tag.
            /// </summary>
            public override void AddSubview(UIView view)
            {
                if (view.GetType() == typeof(UIImageView))
                {
                    //验证是否是拖拽时出现的自带分割线图片
                    if (view.Tag != int.MinValue)
                    {
                        return;
                    }
                }
                base.AddSubview(view);
            }
        }

        /// <summary>
        /// Relayout after every change to the child list; the remove overrides below do the same.
        /// </summary>
        public override void AddChidren(View view)
        {
            base.AddChidren(view);
            ReLocation();
        }

        /// <summary>
        /// Stacks children top to bottom: the first starts at 0, or 40 while the header is shown,
        /// and each next child starts at the previous one's bottom.
        /// </summary>
        public virtual void ReLocation()
        {
            // An empty layout keeps its previous content size.
            if (viewList.Count == 0)
            {
                return;
            }
            var rect = viewList[0].RealView.Frame;

            if (IsHeaderShow)
            {
                rect.Y = 40;
            }
            else
            {
                rect.Y = 0;
            }
            viewList[0].RealView.Frame = rect;

            // After this loop the content height becomes the last child's bottom, or the view
            // height plus one when the children are shorter: with Height 600, a bottom of 450
            // gives 601 and 900 gives 900, so the content is always taller than the view and can
            // be dragged; width 0 keeps horizontal scrolling off.
            for (int i = 1; i < viewList.Count; i++)
            {
                var rect2 = viewList[i].RealView.Frame;
                rect2.Y = viewList[i - 1].RealView.Frame.Bottom;
                viewList[i].RealView.Frame = rect2;
            }
            (realViewGroup as MyVerticalRefreshScrolViewLayout).ContentSize =
                new CGSize(0, viewList[viewList.Count - 1].Bottom <= Height ? Height + 1 : viewList[viewList.Count - 1].Bottom);
        }

        public override void RemoveAll()
        {
            base.RemoveAll();
            ReLocation();
        }

        internal override void Remove(View view)
        {
            base.Remove(view);
            ReLocation();
        }

        public override void RemoveAt(int index)
        {
            base.RemoveAt(index);
            ReLocation();
        }

        public bool ScrollEnabled
        {
            set { (viewGroup as MyVerticalRefreshScrolViewLayout).ScrollEnabled = value; }
            get { return (viewGroup as MyVerticalRefreshScrolViewLayout).ScrollEnabled; }
        }
        /// <summary>
        /// True while the scroll view is still moving after the finger has lifted.
        /// </summary>
        public bool Decelerating
        {
            get { return (viewGroup as MyVerticalRefreshScrolViewLayout).Decelerating; }
        }
    }
}
