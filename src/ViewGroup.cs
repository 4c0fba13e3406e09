/*
 * Keeps the child Views in viewList in step with the native subviews of viewGroup, adding to and
 * removing from both together, while RealView hands a parent realViewGroup to place.
 */
using System.Collections.Generic;
using UIKit;

namespace Shared
{
    /// <summary>
    /// A view holding children: their native views go into viewGroup, and realViewGroup is what a
    /// parent places.
    /// </summary>
    public class ViewGroup : View
    {
        public UIView viewGroup;
        public UIView realViewGroup;
        public List<View> viewList = new List<View>();

        public override UIView RealView
        {
            get { return realViewGroup; }
        }

        public virtual void AddChidren(View view)
        {
            viewList.Add(view);
            // viewGroup must be set before the first add.
            viewGroup.AddSubview(view.RealView);
        }

        internal virtual void Remove(View view)
        {
            // A view not in the list is still detached from its native superview.
            viewList.Remove(view);
            view.RealView.RemoveFromSuperview();
        }

        public virtual void RemoveAt(int index)
        {
            Remove(viewList[index]);
        }

        public virtual void RemoveAll()
        {
            while (viewList.Count > 0)
            {
                // Each Remove shrinks viewList, so taking index 0 empties it.
                Remove(viewList[0]);
            }
        }
    }
}
