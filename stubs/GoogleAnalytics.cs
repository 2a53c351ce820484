// Stand-in for the Google Analytics plug-in: sends nothing, writes each screen name to the console.
using System;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	void Start() {
		instance = this;
	}

	public void LogScreen(string title) {
		Console.WriteLine("GoogleAnalytics screen: " + title);
	}
}
