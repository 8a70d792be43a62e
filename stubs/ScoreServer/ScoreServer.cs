// Stand-in for the game's score server: takes CannonBall's score form (myform_hash, myform_Score,
// myform_Name), keeps each name's best score in memory and answers each post with one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public static class ScoreServer
{
	static readonly Dictionary<string, int> best = new Dictionary<string, int>();

	public static void Main(string[] args)
	{
		string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8085/";
		Start(url);
		Console.WriteLine("Score server stand-in listening on " + url);
		Thread.Sleep(Timeout.Infinite);
	}

	// Answers the posts to the URL until the listener is stopped.
	public static HttpListener Start(string url)
	{
		var listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
				try
				{
					Handle(listener.GetContext());
				}
				catch (HttpListenerException)
				{
				}
		}) { IsBackground = true }.Start();
		return listener;
	}

	public static void Handle(HttpListenerContext context)
	{
		var form = new StreamReader(context.Request.InputStream).ReadToEnd().Split('&')
			.Select(pair => pair.Split('=')).Where(pair => pair.Length == 2)
			.ToDictionary(pair => WebUtility.UrlDecode(pair[0]), pair => WebUtility.UrlDecode(pair[1]));
		string answer;
		if (form.TryGetValue("myform_Name", out string name) && form.TryGetValue("myform_Score", out string text) && int.TryParse(text, out int score))
			answer = Answer(name, score);
		else
		{
			context.Response.StatusCode = 400;
			answer = "The form needs myform_Name and a whole number in myform_Score.";
		}
		byte[] body = Encoding.UTF8.GetBytes(answer);
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}

	static string Answer(string name, int score)
	{
		lock (best)
		{
			if (!best.TryGetValue(name, out int old))
			{
				best[name] = score;
				return "First round for " + name + ": " + score + " m";
			}
			if (score <= old)
				return "Best for " + name + " so far: " + old + " m";
			best[name] = score;
			return "New best for " + name + ": " + score + " m, up from " + old + " m";
		}
	}
}
