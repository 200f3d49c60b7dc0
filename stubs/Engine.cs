// Stand-in for the Unity engine: the frame loop that sends the scripts their messages by name,
// coroutines, level loading, PlayerPrefs, logging, time and web requests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Engine
	{
		// The host registers a builder for each level that the scripts load by number.
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static int loadedLevel;
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<WWW> requests = new List<WWW>();
		internal static int frame;
		internal static int nextLevel = -1;
		internal static AsyncOperation loading;
		static List<Routine> routines = new List<Routine>();
		static List<string> shown = new List<string>();

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal object wait;
			internal float until;
			internal int frame;
		}

		// A new launch: nothing is left of the last one, and level 0 is built.
		public static void Launch()
		{
			objects.Clear();
			routines.Clear();
			requests.Clear();
			frame = 0;
			nextLevel = -1;
			quit = false;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Load(0);
		}

		static void Load(int level)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.kept && !go.destroyed)
					go.Remove();
			loadedLevel = level;
			levels[level]();
			foreach (MonoBehaviour behaviour in Behaviours())
				Wake(behaviour);
			Broadcast("OnLevelWasLoaded", level);
		}

		// One frame: Start, FixedUpdate, the physics step, Update, coroutines, OnGUI, then a
		// level load that was asked for. While the host waits, requests in flight finish.
		public static void Frame(bool waiting)
		{
			frame++;
			if (waiting)
				foreach (WWW request in requests.ToArray())
					request.Finish();
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started)
				{
					Wake(behaviour);
					behaviour.started = true;
					IEnumerator routine = Send(behaviour, "Start") as IEnumerator;
					if (routine != null)
						behaviour.StartCoroutine(routine);
				}
			Broadcast("FixedUpdate");
			Physics.Step();
			Broadcast("Update");
			foreach (Routine routine in routines.ToArray())
				if (Ready(routine))
					Step(routine);
			GUI.shown = new List<string>();
			GUI.fields = 0;
			Broadcast("OnGUI");
			shown = GUI.shown;
			foreach (GameObject go in objects)
				if (go.active)
					foreach (Component component in go.components)
						shown.Add(component.Shown());
			shown.RemoveAll(line => line == null);
			Input.EndFrame();
			if (nextLevel >= 0)
			{
				int level = nextLevel;
				nextLevel = -1;
				Load(level);
				if (loading != null)
					loading.isDone = true;
				loading = null;
			}
		}

		// What the screen showed on the last frame: its OnGUI pass, then the active objects' components.
		public static string Shown()
		{
			return string.Join("\n", shown);
		}

		public static void Pause()
		{
			Broadcast("OnApplicationPause", true);
			Broadcast("OnApplicationPause", false);
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component component in go.components.ToArray())
					if (go.active && !go.destroyed && component is MonoBehaviour)
						yield return (MonoBehaviour)component;
		}

		static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
		}

		internal static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				Send(behaviour, message, args);
		}

		internal static void Broadcast(GameObject go, string message, params object[] args)
		{
			foreach (Component component in go.components.ToArray())
				if (component is MonoBehaviour)
					Send((MonoBehaviour)component, message, args);
		}

		// Calls the message by name, public or not; an exception is printed and play goes on.
		internal static object Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			try
			{
				return method.Invoke(behaviour, args.Take(method.GetParameters().Length).ToArray());
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
				return null;
			}
		}

		internal static void Run(Routine routine)
		{
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			bool more = false;
			try
			{
				more = routine.steps.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			routine.wait = routine.steps.Current;
			routine.frame = frame;
			WaitForSeconds seconds = routine.wait as WaitForSeconds;
			if (seconds != null)
				routine.until = Time.time + seconds.seconds;
		}

		static bool Ready(Routine routine)
		{
			if (routine.owner.gameObject.destroyed)
			{
				routines.Remove(routine);
				return false;
			}
			if (routine.wait is WaitForSeconds)
				return Time.time >= routine.until - 0.001f;
			if (routine.wait is WWW)
				return ((WWW)routine.wait).isDone;
			if (routine.wait is AsyncOperation)
				return ((AsyncOperation)routine.wait).isDone;
			return routine.frame < frame;
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + index);
			Engine.nextLevel = index;
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			Engine.nextLevel = index;
			return Engine.loading = new AsyncOperation();
		}

		public static void OpenURL(string url)
		{
			// Only logs the address, where Unity opens it in the device's browser.
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			// Only logs and sets the flag that the host loop checks, where Unity closes the
			// application.
			Debug.Log("Quit");
			Engine.quit = true;
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;

		// Each frame is one physics step.
		public static float deltaTime { get { return fixedDeltaTime; } }

		/// <summary>
		/// Moves only as Frame is called, by 0.02 at the default step, so 50 frames make one
		/// second; Unity's clock follows the real length of each frame.
		/// </summary>
		public static float time { get { return Engine.frame * fixedDeltaTime; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>
		/// Empty here; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Gives the machine's name, where Unity gives an identifier of the device.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	// Kept in a file across runs: PLAYER_PREFS names it, PlayerPrefs.txt by default.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string path { get { return Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, string> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
						values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
			}
			return values;
		}

		public static bool HasKey(string key)
		{
			return Values().ContainsKey(key);
		}

		public static string GetString(string key)
		{
			return Values().GetValueOrDefault(key, "");
		}

		public static int GetInt(string key)
		{
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static float GetFloat(string key)
		{
			float value;
			float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static void SetString(string key, string value)
		{
			Values()[key] = value;
			// Every set rewrites the whole file at once, where Unity keeps changes in memory until
			// PlayerPrefs.Save or quitting.
			File.WriteAllLines(path, values.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void SetFloat(string key, float value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			File.Delete(path);
		}
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	// A real HTTP request: a form posts its fields url-encoded, else it is a GET. HttpClient
	// honours HTTP_PROXY. The server stand-in that it points at answers plain HTTP, so an https
	// URL goes there as http. The answer is taken while the host waits.
	public class WWW
	{
		static HttpClient client = new HttpClient();
		Task<HttpResponseMessage> response;
		public bool isDone { get; private set; }
		public string text { get; private set; }
		public string error { get; private set; }

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			if (Environment.GetEnvironmentVariable("HTTP_PROXY") != null && url.StartsWith("https:"))
				url = "http:" + url.Substring(6);
			response = form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields));
			Engine.requests.Add(this);
		}

		internal void Finish()
		{
			try
			{
				HttpResponseMessage answer = response.Result;
				text = answer.Content.ReadAsStringAsync().Result;
				if (!answer.IsSuccessStatusCode)
					error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
			}
			catch (AggregateException e)
			{
				error = e.InnerException.Message;
			}
			isDone = true;
			Engine.requests.Remove(this);
		}
	}
}
