using System;
using System.Globalization;
using UnityEngine;

// The start: the platform is the first argument (Android when none is given), then one command a line
// on standard input. An error is printed and the next line runs, as Unity logs an exception and goes on.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Host host = new Host (args.Length > 0 ? Enum.Parse<RuntimePlatform> (args[0]) : RuntimePlatform.Android);
string line;
while ((line = Console.ReadLine ()) != null) {
	try {
		host.Run (line);
	} catch (Exception e) {
		Console.WriteLine (e.GetType ().Name + ": " + e.Message);
	}
}
