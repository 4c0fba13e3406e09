/*
 * Checks how Contacts answers ContactAction for each permission state: a granted pick yields a
 * name and a cleaned phone, while refusal, denial or cancel yields one pair of nulls.
 */
using System.Collections.Generic;
using AddressBook;
using AddressBookUI;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// Contacts, BaseViewController and the address book hold static state, so their tests stay in
    /// this one class, which xunit never runs side by side.
    /// </summary>
    public class ContactsTests
    {
        /// <summary>
        /// A fresh controller per test becomes BaseViewController.Instance; the picker is later
        /// read from its PresentedViewController.
        /// </summary>
        private readonly BaseViewController controller = new BaseViewController();
        private readonly List<(string, string)> answers = new List<(string, string)>();

        public ContactsTests()
        {
            // Static settings left by an earlier test are reset here, and ContactAction is rebound
            // so answers land in this instance's list.
            ABAddressBook.PersonGrantsAccess = false;
            Contacts.ContactAction = (name, phone) => answers.Add((name, phone));
        }

        private ABPeoplePickerNavigationController Open(ABAuthorizationStatus status)
        {
            ABAddressBook.AuthorizationStatus = status;
            Contacts.Open();
            return controller.PresentedViewController as ABPeoplePickerNavigationController;
        }

        private static ABPerson Person(string firstName, string lastName, params string[] phones)
        {
            var person = new ABPerson { FirstName = firstName, LastName = lastName };
            person.Phones.AddRange(phones);
            return person;
        }

        [Fact]
        public void AuthorizedPickAnswersNameAndFirstPhoneWithoutDashesOrSpaces()
        {
            // The empty first phone is passed over and dashes and spaces are stripped, so 138-0013
            // 8000 becomes 13800138000; the name is last name, a space, then first name.
            Open(ABAuthorizationStatus.Authorized).Pick(Person("San", "Zhang", "", "138-0013 8000", "139"));
            Assert.Equal(new[] { ("Zhang San", "13800138000") }, answers);
        }

        [Fact]
        public void NotDeterminedThenGrantedPresentsThePicker()
        {
            ABAddressBook.PersonGrantsAccess = true;
            // A null first name leaves just the last name, with no trailing space.
            Open(ABAuthorizationStatus.NotDetermined).Pick(Person(null, "Zhang", "10086"));
            Assert.Equal(new[] { ("Zhang", "10086") }, answers);
        }

        [Theory]
        [InlineData(ABAuthorizationStatus.NotDetermined)]
        [InlineData(ABAuthorizationStatus.Denied)]
        [InlineData(ABAuthorizationStatus.Authorized)]
        public void RefusedDeniedOrCancelledAnswersNull(ABAuthorizationStatus status)
        {
            var picker = Open(status);
            // Only Authorized presents the picker here, since NotDetermined is refused while
            // PersonGrantsAccess is false.
            Assert.Equal(status == ABAuthorizationStatus.Authorized, picker != null);
            picker?.Cancel();
            Assert.Equal(new (string, string)[] { (null, null) }, answers);
        }
    }
}
