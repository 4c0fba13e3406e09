/*
 * Gives shared code the screen width in whole points, with any fraction dropped, and a way to run
 * an action on the main thread.
 */
using System;
using UIKit;

namespace Shared
{
    public static class Application
    {
        /// <summary>
        /// The screen's width.
        /// </summary>
        public static int CurrentWidth
        {
            get { return (int)UIScreen.MainScreen.Bounds.Width; }
        }

        public static void RunOnMainThread(Action action)
        {
            UIApplication.SharedApplication.InvokeOnMainThread(action);
        }
    }
}
