// A short example of the binding library: the registration factory, its device types and a hub error.
using System;
using WindowsAzure.Messaging;
using DeviceType = WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType;

// Prints two properties of the shared registration factory, builds a native and a template
// registration for one hub path, and asks whether an XML string is a template registration. It
// then checks the order of the device types and a lower-case lookup, and registers through a hub
// whose connection string has no shared access key.
var factory = PnsSpecificRegistrationFactory.Instance;
Console.WriteLine ("API origin: " + factory.APIOrigin);
Console.WriteLine ("PNS handle field: " + factory.PNSHandleFieldName);
Console.WriteLine ("Native registration for hub: " + factory.CreateNativeRegistration ("telmerio").NotificationHubPath);
Console.WriteLine ("Template registration for hub: " + factory.CreateTemplateRegistration ("telmerio").NotificationHubPath);
Console.WriteLine ("Is a template registration: " + factory.IsTemplateRegistration ("<GcmTemplateRegistrationDescription />"));
var types = DeviceType.Values ();
// Prints True only if Values returns exactly three items in this order.
Console.WriteLine ("Device types in order Adm, Gcm, Nokiax: " + (types.Length == 3 && types [0] == DeviceType.Adm && types [1] == DeviceType.Gcm && types [2] == DeviceType.Nokiax));
Console.WriteLine ("ValueOf (\"gcm\") is Gcm: " + (DeviceType.ValueOf ("gcm") == DeviceType.Gcm));
try {
	// A connection string with no shared access key.
	new NotificationHub ("telmerio", "Endpoint=sb://telmerio.servicebus.windows.net/", null).Register ("handle", "TEST");
} catch (NotificationHubUnauthorizedException e) {
	// Only this exception type is caught; any other exception ends the program.
	Console.WriteLine ("The hub refused: " + e.Message);
}
