// Plays the story from commands typed one a line, printing what changed on screen after each.
using System;
using UnityEngine;

var story = new Story();
Console.Write(story.Changes());
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
    Console.Write(story.Run(line));
if (Application.quitRequested) Console.WriteLine("quit");
