// The start: plays the game in the stand-in engine. There is no screen, so a scripted pointer presses
// Play on the home menu and then sweeps across the screen to steer the dragon.
using System;
using UnityEngine;

public static class Program
{
	static string Shown (string name)
	{
		GameObject label = GameObject.Find (name);
		return label ? label.GetComponent<GUIText> ().text + ". " : "";
	}

	public static void Main ()
	{
		Scenes.Register ();
		Application.LoadLevel ("Home");
		Engine.Step (2);
		Input.mousePosition = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		Input.Click ();
		Engine.Step ();
		Console.WriteLine ("Home: Play pressed, " + GUI.drawn.Find (drawing => drawing.kind == "Label" && drawing.text != null).text);
		double endsAt = double.MaxValue;
		for (int second = 1; second <= 180 && Time.time < endsAt; second++)
		{
			for (int frame = 0; frame < 60; frame++)
			{
				Input.mousePosition = new Vector3 (Screen.width * (0.5f + 0.5f * Mathf.Sin (Time.time * 0.8f)), Screen.height * (0.3f + 0.3f * Mathf.Sin (Time.time * 1.9f)), 0);
				Engine.Step ();
			}
			GameObject dragon = GameObject.Find ("Player");
			if (dragon)
			{
				Player player = dragon.GetComponent<Player> ();
				Console.WriteLine ("{0,3} s  {1}  score {2}  streak {3}  level {4}  speed {5}  health {6}", second, Application.loadedLevelName, player._score, player._streak, player._level, player._flySpeed, Player.Health);
				continue;
			}
			Console.WriteLine ("{0,3} s  {1}  shows: {2}score {3}, best streak {4}", second, Application.loadedLevelName, Shown ("Died") + Shown ("Continue"), holdScore.currentScore, holdScore.bestStreakScore);
			if (endsAt == double.MaxValue) endsAt = Time.time + 7;
		}
	}
}
