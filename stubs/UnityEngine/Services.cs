// Stand-in for the Unity engine, written for this project (it is not Unity's code): PlayerPrefs
// kept in a file, Debug, Application, WWW over real HTTP, Social, AndroidJavaProxy and the two UI
// components. What a person would see or hear prints one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>
    /// Kept in the file that the PLAYERPREFS_FILE setting names (playerprefs.json in the working
    /// directory by default), read at first use and written by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FileName => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(FileName)) return values;
                foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(FileName)).RootElement.EnumerateObject())
                    values[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
                return values;
            }
        }

        internal static void Reload() => values = null;

        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : string.Empty;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void Save() => File.WriteAllText(FileName, JsonSerializer.Serialize(Values));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("error: " + message);
    }

    public static class Application
    {
        internal static bool isQuitting;

        public static void OpenURL(string url) => Console.WriteLine("[app] open " + url);

        /// <summary>Prints, saves PlayerPrefs as the engine does on quitting, and ends the run.</summary>
        public static void Quit()
        {
            Console.WriteLine("[app] quit");
            PlayerPrefs.Save();
            isQuitting = true;
        }
    }

    /// <summary>
    /// A real HTTP GET, started at once; the standard http_proxy setting, read for each request,
    /// names the proxy. A coroutine that yields it resumes on a later frame, once it is done.
    /// </summary>
    public class WWW
    {
        readonly Task<(byte[] bytes, string error)> download;

        public WWW(string url)
        {
            download = Get(url);
        }

        static async Task<(byte[], string)> Get(string url)
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            var handler = new HttpClientHandler { UseProxy = proxy != null, Proxy = proxy == null ? null : new WebProxy(proxy) };
            using var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
            try
            {
                using HttpResponseMessage response = await client.GetAsync(url);
                if (!response.IsSuccessStatusCode) return (null, (int)response.StatusCode + " " + response.ReasonPhrase);
                return (await response.Content.ReadAsByteArrayAsync(), null);
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                return (null, e.Message);
            }
        }

        internal void Wait() => download.Wait();

        public string error => download.Result.error;
        public byte[] bytes => download.Result.bytes ?? new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public Texture2D texture => Texture2D.Load(bytes);
    }

    /// <summary>Only the constructor: there is no Java side here.</summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }
    }

    /// <summary>
    /// The sign-in and leaderboard service: signing in always succeeds, and the last value reported
    /// for each id is kept and printed.
    /// </summary>
    public static class Social
    {
        internal static readonly Dictionary<string, double> reported = new Dictionary<string, double>();

        class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                Console.WriteLine("[social] signed in");
                callback(true);
            }
        }

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback) => Report("score", board, score, callback);

        public static void ReportProgress(string achievement, double progress, Action<bool> callback) =>
            Report("achievement", achievement, progress, callback);

        static void Report(string kind, string id, double value, Action<bool> callback)
        {
            reported[id] = value;
            Console.WriteLine($"[social] {kind} {id} = {value}");
            callback(true);
        }

        public static void ShowLeaderboardUI() =>
            Console.WriteLine("[social] leaderboards: " + string.Join(", ", reported.Select(r => r.Key + " = " + r.Value)));
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class InputField : Behaviour { }
}
