/*
 * Starts the game host, then runs each line of standard input as a command and prints its reply,
 * until quit or end of input.
 */
using System;
using UnityEngine;

bool quit = false;
Application.quitting += () => quit = true;

GameHost.Start();

string line;
while (!quit && (line = Console.ReadLine()) != null)
    Console.Write(GameHost.Execute(line));
