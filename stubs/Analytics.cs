// Stand-in for the analytics service's SDK: it prints each event it is handed.
using System;

namespace Analytics
{
	public enum LogLevel
	{
		All
	}

	public interface IAnalytics
	{
		void SetLogLevel (LogLevel level);

		void StartSession (string iOSApiKey, string androidApiKey);

		void LogEvent (string eventName);
	}

	public class MonoSingleton<T> where T : class, new()
	{
		static T instance;

		public static T Instance => instance ??= new T ();
	}

	public class Flurry : IAnalytics
	{
		public void SetLogLevel (LogLevel level)
		{
		}

		/// <summary>
		/// Empty in this stub, so the keys are ignored and no session starts, unlike Flurry's SDK,
		/// which starts one.
		/// </summary>
		public void StartSession (string iOSApiKey, string androidApiKey)
		{
		}

		public void LogEvent (string eventName) => Console.WriteLine ("[Analytics] " + eventName);
	}
}
