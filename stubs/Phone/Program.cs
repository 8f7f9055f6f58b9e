// Stands in for the phone: starts the app through Host and is its screen (the page printed as text
// after each step) and its user's finger (the lines typed on standard input, or piped in).
using Phone;

var options = HostOptions.Parse(args);
await using var host = await Host.StartAsync(options);
Console.WriteLine($"(phone) app started; store API at {host.ApiUrl}; preferences in {options.PreferencesFile}");
Console.WriteLine("(phone) commands: tap <text or id> [@n] | tap outside | type <id or placeholder> <text> | back | tab <n or title> | scan <code> [format] | link <url> | offline | online | sleep | resume | quit");
Show();

string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Console.WriteLine("> " + line);
    string said;
    try { said = host.Do(line); }
    catch (Exception ex) { said = $"the app threw {ex.GetType().Name}: {ex.Message}"; }
    if (said != null) Console.WriteLine("(phone) " + said);
    Show();
}

void Show()
{
    foreach (var error in host.TakeErrors())
        Console.WriteLine("(phone) " + error);
    Console.Write(host.Render());
}
