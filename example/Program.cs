// Starts the game as Unity would: builds the scene, then runs one step a line of standard input
// and prints what changed on screen after each.
using System;

Scene scene = Scene.Build();
for (string line = ""; line != null; line = Console.ReadLine())
{
    if (Console.IsInputRedirected && line != "") Console.WriteLine("> " + line);
    foreach (string shown in scene.Step(line)) Console.WriteLine(shown);
}
