/*
 * Builds a composition host over this assembly and prints the greeting from its exported Greeter.
 * It then prints the numbers 1 to 7 in pages of three. Finally it reads the timeout as an int and
 * the absent retries setting with a default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Skyline.Shared.Composition;
using NationalInstruments.Skyline.Shared.Helper;
using NationalInstruments.Skyline.Shared.Service;

using (var host = new SkylineCompositionHost(new[] { typeof(Greeter).Assembly }))
{
    Console.WriteLine(host.GetExportedValue<Greeter>().Greet("caller"));
}

// This prints three pages: "1, 2, 3", then "4, 5, 6", then "7".
foreach (var page in Enumerable.Range(1, 7).Paginate(3))
{
    Console.WriteLine("Page: " + string.Join(", ", page));
}

var settings = new ServiceSettings(new Dictionary<string, string> { { "timeout", "30" } });
Console.WriteLine("Timeout: " + settings.GetSetting<int>("timeout") + " s");
// No "retries" key was given, so this prints the default of 3.
Console.WriteLine("Retries: " + settings.GetSettingOrDefault("retries", 3));

/// <summary>
/// A small part that the host finds by its export.
/// </summary>
[Export]
public class Greeter
{
    public string Greet(string name) => "Hello, " + name + "!";
}
