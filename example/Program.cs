using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The host: starts the game from its menu, then plays the script of keys and clicks read on
// standard input, one command a line, until the input ends or the game quits.
Scenes.Register();
SceneManager.LoadScene(0);
string line;
while (!Application.quitting && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	KeyCode[] keys = new KeyCode[words.Length - Math.Min(2, words.Length)];
	bool keysKnown = words.Skip(2).Select((w, i) => Enum.TryParse(w, true, out keys[i])).All(ok => ok);
	if (words[0] == "frames" && words.Length > 1 && int.TryParse(words[1], out int frames) && keysKnown)
		Engine.Run(frames, keys);
	else if (words[0] == "click" && words.Length > 1)
		Click(line.Substring(line.IndexOf("click") + 5).Trim());
	else if (words[0] == "show" && words.Length == 1)
		Show();
	else
		Console.WriteLine("unknown command: " + line);
}

// The named object's click handler, or else the method of that name on the scene's ButtonMethod,
// as a button calls the method that it is wired to.
void Click(string name)
{
	IPointerClickHandler handler = GameObject.Find(name)?.GetComponent<IPointerClickHandler>();
	MethodInfo method = typeof(ButtonMethod).GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
	ButtonMethod buttons = Object.FindObjectOfType<ButtonMethod>();
	if (handler != null)
		handler.OnPointerClick(new PointerEventData());
	else if (method != null && buttons != null)
		method.Invoke(buttons, null);
	else
		Console.WriteLine("nothing to click: " + name);
}

void Show()
{
	Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}, time scale {Time.timeScale}");
	foreach (Text text in Object.FindObjectsOfType<Text>())
		Console.WriteLine($"{text.gameObject.name}: {text.text}");
	foreach (GameObject shown in new[] { "Ball", "RacketLeft", "RacketRight" }.Select(GameObject.Find).Where(g => g != null))
		Console.WriteLine($"{shown.name} at {shown.transform.position}");
	foreach (GameObject bricks in new[] { "LeftBricks", "RightBricks" }.Select(GameObject.Find).Where(g => g != null))
		Console.WriteLine($"{bricks.name}: {Object.FindObjectsOfType<Collider>().Count(c => c.transform.parent == bricks.transform)} standing");
}
