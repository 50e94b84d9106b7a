// The host program: starts the server stand-in (serving the online settings file given as the argument, if any)
// and the game, then reads commands, one a line: click NAME, fall TAG [left|right], wait SECONDS, quit.
// What the screen shows is printed: each label's text as it changes, each dialog and button shown,
// the HUD's limiter icons, karma bar and tutorial arrows, the objects that come on the table.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		GameServer.Start(args.Length > 0 ? File.ReadAllText(args[0]) : "");
		Engine.LabelChanged = (label, text) => Console.WriteLine("  " + label.name + ": " + text.Replace("\n", " "));
		Engine.ObjectShown = go =>
		{
			string n = go.name.ToLowerInvariant();
			if (n.Contains("dialog") || n.Contains("dlg")) Console.WriteLine("[dialog] " + go.name);
			else if (n.StartsWith("btn")) Console.WriteLine("[button] " + go.name);
			else if ((go.name.EndsWith("(Clone)") && ShownTags.Contains(go.tag)) || go.transform.root.name == "InactiveReferences") Console.WriteLine("[object] " + go.name);
		};
		World.Start();
		World.Wait(Engine.FrameTime);
		mmAdsManager ads = mmAdsManager.getInstance();
		Console.WriteLine("ad switches (" + mmSDKDelegate.getInstance().storeId() + "): video " + ads.vedioAdsSwitchOn + ", menu spot " + ads.menuSpotSwitchOn
			+ ", main spot " + ads.mainSpotSwitchOn + ", main time spot " + ads.mainTimeSpotSwitchOn + ", quest spot " + ads.questSpotSwithOn);
		ShowIcons();
		Console.WriteLine("ready: " + Commands);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0) continue;
			string arg = parts.Length > 1 ? parts[1].Trim() : "";
			switch (parts[0])
			{
				case "quit":
					Engine.Quit();
					return;
				case "wait":
					float seconds;
					if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { Console.WriteLine("wait SECONDS"); break; }
					World.Wait(seconds);
					ShowIcons();
					Console.WriteLine("(" + seconds + " s later)");
					break;
				case "click":
					if (!World.Click(arg)) Console.WriteLine("nothing named '" + arg + "' on screen takes a tap");
					else World.Wait(Engine.FrameTime);
					ShowIcons();
					break;
				case "fall":
					string[] fall = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					string side = fall.Length > 1 ? Sides.FirstOrDefault(s => s.ToLowerInvariant() == fall[1].ToLowerInvariant()) : null;
					if (fall.Length == 0 || (fall.Length > 1 && side == null)) Console.WriteLine("fall TAG [left|right]");
					else if (World.OnTable(fall[0]) == null) Console.WriteLine("nothing tagged '" + fall[0] + "' on the table");
					else
					{
						Console.WriteLine(fall[0] + " falls off " + (side == null ? "the front" : "the " + side.ToLowerInvariant() + " side"));
						World.Fall(fall[0], side);
						World.Wait(Engine.FrameTime);
					}
					ShowIcons();
					break;
				default:
					Console.WriteLine(Commands);
					break;
			}
		}
	}

	const string Commands = "click NAME | fall TAG [left|right] | wait SECONDS | quit";
	static readonly string[] Sides = { "Left", "Right" };
	// the copies printed as they come: prizes, the event's prize and the powers' objects, not the coins
	static readonly string[] ShownTags = { "Untagged", "prize", "EventPrefab" };
	static readonly string[] Arrows = { "tapHere", "tutorialArrow", "tutorialArrowMenu", "tutorialArrowKarma", "questTutorialArrow", "KarmaUsageTutorialArrow" };
	static string sIcons;

	// The HUD's limiter icons, karma bar and tutorial arrows (objects, not labels), printed when they change.
	static void ShowIcons()
	{
		string icons = "limiter: ";
		for (int i = 1; i <= 5; i++) icons += GameObject.Find("limiter" + i) != null ? "o" : ".";
		icons += "  karma: " + string.Concat(Enumerable.Range(0, 4).Select(i => GameObject.Find("karmaFill" + i + "Obj") != null ? "o" : "."));
		icons += "  arrows:" + string.Concat(Arrows.Where(a => GameObject.Find(a) != null).Select(a => " " + a));
		if (icons != sIcons) Console.WriteLine("  " + icons);
		sIcons = icons;
	}
}
