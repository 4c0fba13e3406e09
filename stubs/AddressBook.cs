// Stand-in for Apple's AddressBook as .NET for iOS binds it, which can't be had on this machine: the
// device's contacts permission and a person's record, with the person's answer to the permission
// prompt set by the caller.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;

namespace AddressBook
{
    public enum ABAuthorizationStatus
    {
        NotDetermined,
        Restricted,
        Denied,
        Authorized
    }

    public class ABAddressBook : NSObject
    {
        /// <summary>
        /// The device's contacts permission for this app; NotDetermined until the person answers.
        /// </summary>
        public static ABAuthorizationStatus AuthorizationStatus { get; set; }

        /// <summary>
        /// What the person answers when the permission prompt appears.
        /// </summary>
        public static bool PersonGrantsAccess { get; set; }

        public static ABAuthorizationStatus GetAuthorizationStatus()
        {
            return AuthorizationStatus;
        }

        public static ABAddressBook Create(out NSError error)
        {
            error = null;
            return new ABAddressBook();
        }

        /// <summary>
        /// Prompts the person while the permission is NotDetermined, then answers whether access is
        /// granted.
        /// </summary>
        public void RequestAccess(Action<bool, NSError> onCompleted)
        {
            if (AuthorizationStatus == ABAuthorizationStatus.NotDetermined)
            {
                AuthorizationStatus = PersonGrantsAccess ? ABAuthorizationStatus.Authorized : ABAuthorizationStatus.Denied;
            }
            onCompleted(AuthorizationStatus == ABAuthorizationStatus.Authorized, null);
        }
    }

    public struct ABMultiValueEntry<T>
    {
        public ABMultiValueEntry(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }

    public class ABPerson : NSObject
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public List<string> Phones { get; } = new List<string>();

        public ABMultiValueEntry<string>[] GetPhones()
        {
            return Phones.Select(phone => new ABMultiValueEntry<string>(phone)).ToArray();
        }
    }
}
