using UnityEngine;

// Plays the game on typed input: a frame for each line, until input ends or the game quits.
var scene = new GameScene();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null) {
    Console.WriteLine(scene.Frame(line));
}
