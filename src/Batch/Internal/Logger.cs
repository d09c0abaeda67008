/*
 * Writes Batch messages to the Unity console as "[Batch][method] message". The exception overloads
 * pass on the message and the stack trace, so both errors and exceptions share one format.
 */
namespace Batch.Internal
{
	using System;
	using UnityEngine;
	

	/**
	 * Simple class to log stuff
	 */
	public static class Logger
	{
		private const bool DEV_MODE = false;

		public static void Error(bool debug, string method, string message)
		{
			if (debug)
			{
				return;
			}
			Debug.LogError(string.Format("[Batch][{0}] {1}", method, message));
		}

		public static void Error(bool debug, string method, Exception exception)
		{
			Logger.Error(debug, method, string.Format("{0}\n{1}", exception.Message, exception.StackTrace));
		}

		public static void Log(bool debug, string method, string message)
		{
			if (debug)
			{
				return;
			}
			Debug.Log(string.Format("[Batch][{0}] {1}", method, message));
		}

		public static void Log(bool debug, string method, Exception exception)
		{
			Logger.Log(debug, method, string.Format("{0}\n{1}", exception.Message, exception.StackTrace));
		}
		
	}
}
