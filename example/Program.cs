// The start: loads the Game scene of a level and plays it from commands typed one a line, as Unity's input would.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		if (args.Length > 0)
		{
			MApplication.instance.currentLevel = int.Parse(args[0]);
		}
		Application.LoadLevel("Game");
		Engine.Run(Engine.frame);
		TerrainEditor2D terrain = GameObject.Find("terrain").GetComponent<TerrainEditor2D>();
		Console.WriteLine("level " + MApplication.instance.currentLevel + ": terrain " + terrain.Width + " wide, finish at x "
			+ terrain.GetComponent<TerrainRandomScript>().finishTerrain.transform.position.x);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string name = words.Length > 1 ? words[1] : "";
			switch (words.Length > 0 ? words[0] : "")
			{
				case "tap":		Mouse(name, "OnMouseDown", "OnMouseUpAsButton"); break;
				case "down":	Mouse(name, "OnMouseDown"); break;
				case "up":		Mouse(name, "OnMouseUpAsButton"); break;
				case "cancel":	Mouse(name, "OnMouseExit"); break;
				case "left":	Joystick("move", -1); break;
				case "right":	Joystick("move", 1); break;
				case "stop":	Joystick("stopMove", 0); break;
				case "jump":	Joystick("jump", 0); break;
				case "wait":	Engine.Run(float.Parse(name, CultureInfo.InvariantCulture)); break;
				case "load":	Application.LoadLevel(name); break;
				default:
					Console.WriteLine("commands: tap NAME, down NAME, up NAME, cancel NAME, left, right, stop, jump, wait SECONDS, load LEVEL");
					break;
			}
			Engine.Run(Engine.frame);
			Console.WriteLine(Status());
		}
	}

	// mouse messages to a button, as Unity sends them to an active object whose collider is on
	public static bool Mouse(string name, params string[] messages)
	{
		GameObject button = GameObject.Find(name);
		Collider2D collider = button == null ? null : button.GetComponent<Collider2D>();
		if (collider == null || !collider.enabled)
		{
			Console.WriteLine(name + " takes no taps now");
			return false;
		}
		foreach (string message in messages)
		{
			button.SendMessage(message);
		}
		return true;
	}

	static void Joystick(string method, float x)
	{
		GameObject player1 = GameObject.Find("player1");
		if (player1 == null)
		{
			Console.WriteLine("no player in this scene");
			return;
		}
		player1.SendMessage(method, new Vector3(x, 0, 0));
	}

	static string Status()
	{
		string status = Application.loadedLevelName;
		GameObject player1 = GameObject.Find("player1");
		if (player1 != null)
		{
			PlayerScript player = player1.GetComponent<PlayerScript>();
			EnemyScript enemy = GameObject.Find("Enemy").GetComponent<EnemyScript>();
			status += string.Format(CultureInfo.InvariantCulture, " | player hp {0} state {1} x {2:0.00} y {3:0.00} | enemy hp {4} state {5} x {6:0.00}",
				player.hp, State(player.robot), player1.transform.position.x, player1.transform.position.y,
				enemy.hp, State(enemy.robot), enemy.transform.position.x);
		}
		GameObject dialog = GameObject.Find("rateDialog");
		if (dialog != null)
		{
			status += " | rating " + MApplication.instance.profile.rating + " \"" + dialog.GetComponent<RateScript>().rateLabel.text + "\"";
		}
		foreach (string popup in new[] { "pausePopup", "finishPopup" })
		{
			if (GameObject.Find(popup) != null)
			{
				status += " | " + popup;
			}
		}
		return status + (MApplication.instance.pause ? " | paused" : "");
	}

	static int State(GameObject robot)
	{
		return robot.GetComponent<Animator>().GetInteger("state");
	}
}
