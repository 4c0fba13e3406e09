// Stand-in for Apple's AddressBookUI as .NET for iOS binds it, which can't be had on this machine: the
// people picker, with a person's pick and a cancel as one method each.
using System;
using AddressBook;
using UIKit;

namespace AddressBookUI
{
    public class ABPeoplePickerSelectPerson2EventArgs : EventArgs
    {
        public ABPeoplePickerSelectPerson2EventArgs(ABPerson person)
        {
            Person = person;
        }

        public ABPerson Person { get; }
    }

    public class ABPeoplePickerNavigationController : UIViewController
    {
        public event EventHandler Cancelled;
        public event EventHandler<ABPeoplePickerSelectPerson2EventArgs> SelectPerson2;

        /// <summary>
        /// The person picks this contact.
        /// </summary>
        public void Pick(ABPerson person)
        {
            SelectPerson2?.Invoke(this, new ABPeoplePickerSelectPerson2EventArgs(person));
        }

        /// <summary>
        /// The person taps Cancel.
        /// </summary>
        public void Cancel()
        {
            Cancelled?.Invoke(this, EventArgs.Empty);
        }
    }
}
