// Plays the game scene as the engine would. Input, from a file named as the argument or from
// standard input: one line a frame naming the keys held in it (Space, A, Escape, Mouse0 for a tap),
// optionally followed by a count of frames; an empty line is a frame with nothing held.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
Engine.Reset();
GameScene.Build();
Engine.Run(1);
Polix hero = GameObject.FindGameObjectWithTag("Polix").GetComponent<Polix>();
KeyCode[] held = new KeyCode[0];
const int Cap = 50 * 600;

while (Application.loadedLevelName == null && Time.frameCount < Cap)
{
	string line = input.ReadLine();
	if (line == null && hero.gameover && hero.Polix_Velocity.x == 0)
		break;
	string[] words = (line ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
	int frames = 1;
	if (words.Length > 0 && int.TryParse(words[^1], out int count))
		(frames, words) = (count, words[..^1]);
	KeyCode[] keys = words.Select(Enum.Parse<KeyCode>).ToArray();
	foreach (KeyCode key in held.Except(keys))
		Input.Release(key);
	foreach (KeyCode key in keys)
		Input.Press(key);
	held = keys;
	for (int frame = 0; frame < frames && Application.loadedLevelName == null; frame++)
	{
		Engine.Run(1);
		GameScene.Contacts();
		if (Time.frameCount % 50 == 0)
			Console.WriteLine($"{Time.frameCount / 50,4} s  x {hero.transform.position.x,8:F1}  y {hero.transform.position.y,6:F1}  score {hero.score,6}  energy {hero.energy,5:F1}  health {hero.health,5:F1}");
	}
}
if (Application.loadedLevelName != null)
	Console.WriteLine("asks for " + Application.loadedLevelName);
Console.WriteLine($"score {hero.score}  CurrentScore {PlayerPrefs.GetInt("CurrentScore")}  HighScore_1 {PlayerPrefs.GetInt("HighScore_1")}  HighScore_2 {PlayerPrefs.GetInt("HighScore_2")}  HighScore_3 {PlayerPrefs.GetInt("HighScore_3")}");
