/*
 * Shows the system address-book people picker and reports the chosen contact through the static
 * ContactAction callback as a name and one phone number. Open branches on the authorization
 * status: undetermined asks for access first, authorized presents the picker at once, and any
 * other status, a refused request or a cancelled picker reports (null, null). ContactAction must
 * be set before Open, because results arrive later from the picker's events.
 */
using System;
using AddressBook;
using AddressBookUI;
using Foundation;

namespace Shared
{
    public static class Contacts
    {
        /// <summary>
        /// A null callback silently drops every result, including the (null, null) failure reports.
        /// </summary>
        public static Action<string, string> ContactAction;

        public static void Open()
        {
            switch (ABAddressBook.GetAuthorizationStatus())
            {
                case ABAuthorizationStatus.NotDetermined:
                    ABAddressBook.Create(out NSError error).RequestAccess((granted, requestError) =>
                    {
                        // Presenting a view controller is UIKit work, so the access result is
                        // handled on the main thread.
                        Application.RunOnMainThread(() =>
                        {
                            if (granted)
                            {
                                var abPv = new ABPeoplePickerNavigationController();
                                abPv.Cancelled += Picker_Cancelled;
                                abPv.SelectPerson2 += Picker_SelectPerson2;
                                var viewController = BaseViewController.Instance;
                                viewController.PresentViewController(abPv, true, null);
                            }
                            else
                            {
                                ContactAction?.Invoke(null, null);
                            }
                        });
                    });
                    break;
                case ABAuthorizationStatus.Authorized:
                    {
                        var abPv = new ABPeoplePickerNavigationController();
                        abPv.Cancelled += Picker_Cancelled;
                        abPv.SelectPerson2 += Picker_SelectPerson2;
                        var viewController = BaseViewController.Instance;
                        viewController.PresentViewController(abPv, true, null);
                    }
                    break;
                // Covers every status other than undetermined and authorized; the picker is never
                // shown and the caller gets (null, null) at once.
                default:
                    ContactAction?.Invoke(null,null);
                    break;
            }
        }

        private static void Picker_SelectPerson2(object sender, ABPeoplePickerSelectPerson2EventArgs e)
        {
            var abPerson = e.Person;
            // Stays empty when the contact has no non-empty phone entry.
            var phone = "";
            foreach (var p in abPerson.GetPhones())
            {
                if (!string.IsNullOrEmpty(p.Value))
                {
                    // Only the first non-empty number is used; dashes become spaces and all spaces
                    // are then removed, so 12-34 56 becomes 123456.
                    phone = p.Value.Replace("-", " ").Replace(" ", "");
                    break;
                }
            }
            // Concatenating a null part adds nothing and Trim drops the leftover space, so a
            // contact with only a last name yields just that name.
            ContactAction?.Invoke((abPerson.LastName + " " + abPerson.FirstName).Trim(' '), phone);
        }

        private static void Picker_Cancelled(object sender, EventArgs e)
        {
            ContactAction?.Invoke(null, null);
        }
    }
}
