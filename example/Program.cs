using System;
using AddressBook;
using AddressBookUI;
using Shared;
using Shared.IOS.TBL;
using UIKit;

// An app's screen: a pull-to-refresh layout holding two curtain sliders and a gesture lock, and a
// contacts pick. The person's input is played on the native stand-ins in stubs/.
var controller = new BaseViewController();

var layout = new VerticalRefreshScrolViewLayout { Width = Application.CurrentWidth, Height = 600 };
layout.BeginHeaderRefreshingAction = () => Console.WriteLine("refresh started");
layout.ScrolledEventHandler += (s, e) => Console.WriteLine($"scrolled to y={e.Y}");

// Within 10..90, the later drag through 5, 50, 95 is held to 10, 50 and 90, so the stop reports
// 90.
var curtain = new CurtainSeekBar { Width = 300, Height = 60, MinValue = 10, MaxValue = 90 };
curtain.OnProgressChangedEvent += (s, p) => Console.WriteLine($"curtain progress {p}");
curtain.OnStopTrackingTouchEvent += (s, p) => Console.WriteLine($"curtain stopped at {p}");
layout.AddChidren(curtain);

var roll = new CurtainRollSeekBar { Width = 300, Height = 60 };
roll.OnStopTrackingTouchEvent += (s, p) => Console.WriteLine($"roll curtain stopped at {p}");
layout.AddChidren(roll);

var lockView = new GestureLockView { Width = 300, Height = 300 };
lockView.OnLockVerifyEvent = (pattern, count) => Console.WriteLine($"pattern {pattern} through {count} points");
layout.AddChidren(lockView);
// Children stack in the order added: 0, 60, then 120.
Console.WriteLine($"children at y={curtain.Y}, {roll.Y}, {lockView.Y}");

var scrollView = (UIScrollView)layout.RealView;
// Pulling to -50 passes the 40-point threshold, so a refresh starts and the children move down 40.
scrollView.Drag(-20, -50);
Console.WriteLine($"children at y={curtain.Y}, {roll.Y}, {lockView.Y} while refreshing");
layout.endHeaderRefreshing();
Console.WriteLine($"children at y={curtain.Y}, {roll.Y}, {lockView.Y} after refresh");

((HDLOACCurtainSeekBar)curtain.RealView).Drag(5, 50, 95);
((RENVETORollCurtainSeekBar)roll.RealView).Drag(30, 70);
((RENVETOGestureLockView)lockView.RealView).DrawPattern(0, 4, 8, 5);

// With a granting person, NotDetermined becomes Authorized and Open presents the picker on the
// controller.
ABAddressBook.AuthorizationStatus = ABAuthorizationStatus.NotDetermined;
ABAddressBook.PersonGrantsAccess = true;
Contacts.ContactAction = (name, phone) => Console.WriteLine($"contact {name}: {phone}");
Contacts.Open();
var person = new ABPerson { FirstName = "San", LastName = "Zhang" };
person.Phones.Add("138-0013 8000");
((ABPeoplePickerNavigationController)controller.PresentedViewController).Pick(person);
