// Stand-in for Apple's Foundation as .NET for iOS binds it, which can't be had on this machine:
// only the members that src/ calls. There is no run loop here, so the caller's thread is the main thread.
using System;
using System.Linq;

namespace Foundation
{
    public class NSObject
    {
        public void InvokeOnMainThread(Action action)
        {
            action();
        }
    }

    public class NSSet : NSObject
    {
        private readonly NSObject[] objects;

        public NSSet(params NSObject[] objects)
        {
            this.objects = objects;
        }

        public NSObject AnyObject
        {
            get { return objects.FirstOrDefault(); }
        }
    }

    public class NSError : NSObject
    {
    }

    /// <summary>
    /// Marks a field that must not keep its target alive; a marker only in this stand-in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class WeakAttribute : Attribute
    {
    }
}
