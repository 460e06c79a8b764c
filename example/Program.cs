// Plays the game from commands typed one a line: l or r taps that half of the screen, w SECONDS
// lets game time pass, and the end of input quits. A status line follows each command.
using System;
using System.Globalization;
using Example;
using Game;

var scene = GameScene.build();
GameScene.run(0);
Console.WriteLine(scene.status());
for (string line; (line = Console.ReadLine()) != null;) {
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) {
        continue;
    }
    if (words[0] == "l" || words[0] == "r") {
        scene.tap(words[0] == "l" ? Direction.LEFT : Direction.RIGHT);
    }
    else if (words[0] == "w" && words.Length > 1) {
        GameScene.run(float.Parse(words[1], CultureInfo.InvariantCulture));
    }
    Console.WriteLine(scene.status());
}
