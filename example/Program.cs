// The host example's start: loads the game, then runs it on typed commands, one a line, printing the screen after each.
using System;

Game.Start();
Console.WriteLine(Game.Screen());
string line;
while (!Game.Quit && (line = Console.ReadLine()) != null)
{
    if (line.Trim() != "")
    {
        Console.WriteLine(Game.Run(line));
    }
}
