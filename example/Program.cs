// Console host: the start of the game; runs typed commands from standard input.
using System;

/// <summary>
/// Starts the game in the title scene and runs one typed command a line until quit or end of input.
/// </summary>
public static class Program {
    public static void Main() {
        GameHost.Start();
        string line;
        while ((line = Console.ReadLine()) != null && GameHost.Execute(line)) {
        }
    }
}
