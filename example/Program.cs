// The host's part for the game's scripts: builds the named scene (MainMenu when none is named) and
// plays it from commands typed one a line, as README.md says. One frame runs after each command.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
Host.Load(args.Length > 0 ? args[0] : "MainMenu");
Host.Frame();
string line;
while (!Host.HasQuit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    var argument = words.Length > 1 ? words[1] : null;
    switch (words.Length > 0 ? words[0] : "")
    {
        case "click":
            if (!Host.Click(argument))
                Console.WriteLine("No active button " + argument + " that can be clicked");
            break;
        case "key" when Enum.TryParse(argument, true, out KeyCode key) && Enum.IsDefined(key):
            Host.Press(key);
            break;
        case "wait" when float.TryParse(argument, CultureInfo.InvariantCulture, out var seconds):
            Host.Run(seconds);
            break;
        case "show":
            Console.Write(Host.Show(argument));
            break;
        default:
            Console.WriteLine("Commands: click NAME, key Escape, wait SECONDS, show [NAME]");
            break;
    }
    Host.Frame();
}
// Unity saves the preferences when the game quits.
PlayerPrefs.Save();
