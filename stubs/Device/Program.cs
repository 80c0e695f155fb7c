// Stand-in for the phone: starts MilaNex on the Host of stubs/Android, then reads one typed
// command a line (tap N, page N, menu, menu K, back, quit) and prints the screen after each.
using System;
using Android.App;

var host = new Host(typeof(MilaNex.MainActivity).Assembly, args.Length > 0 ? args[0] : "appdata");
Console.Write(host.Start());
string line;
while (host.Running && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Console.Write(host.Run(line));
}
