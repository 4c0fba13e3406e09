using UIKit;

namespace Shared
{
    /// <summary>
    /// The app's root controller; the last one created is Instance.
    /// </summary>
    public class BaseViewController : UIViewController
    {
        public static BaseViewController Instance;

        public BaseViewController()
        {
            Instance = this;
        }
    }
}
