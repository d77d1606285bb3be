// Stand-in for the Facebook plug-in: no network. Signing in always succeeds; a request is printed
// on standard output and kept in requests.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Facebook
{
	static Facebook instance;
	public static List<string> requests = new List<string>();
	string appId, resultObject, resultMethod;
	public bool sessionValid;

	public static Facebook GetFacebook () { return instance ?? (instance = new Facebook()); }

	public void Initialize (string appId) { this.appId = appId; }

	/// <summary>Results are sent to that method of the named object.</summary>
	public void SetResultDelegate (string objectName, string method)
	{
		resultObject = objectName;
		resultMethod = method;
	}

	/// <summary>The login finishes at once and reports "completed".</summary>
	public IEnumerator Authorize (string[] permissions)
	{
		sessionValid = true;
		GameObject.Find(resultObject).SendMessage(resultMethod, "completed");
		yield break;
	}

	/// <summary>Prints the request; it reports nothing back.</summary>
	public IEnumerator Request (string path, Dictionary<string, string> parameters, string method)
	{
		string line = "facebook " + method + " " + path;
		if (parameters != null) foreach (var kv in parameters) line += " " + kv.Key + "=\"" + kv.Value + "\"";
		requests.Add(line);
		Console.WriteLine(line);
		yield break;
	}
}
