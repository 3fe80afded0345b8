/*
 * Polling waits for the test helpers. A condition is re-evaluated on the calling thread until it
 * holds or a timeout passes, and a TimeoutException then names the state, the calling member and
 * the current stack. The public overloads differ in timeout and in how the message is built. A
 * fixed string name uses ExtraCrashTimeout unless a timeout is given, and a lazily built name uses
 * DefaultTimeout. All of them go through WaitForStateCore, while WaitForStateInternal is a
 * separate loop that returns its result instead of throwing.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Core
{
	public static class WaitHelper
	{
		/// <summary>
		/// These values come from TestTiming and are read once, when the class is first used.
		/// </summary>
		private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(TestTiming.CrashTimeout);
		private static readonly TimeSpan ExtraCrashTimeout = TimeSpan.FromSeconds(TestTiming.ExtraCrashTimeout);
		private static readonly TimeSpan PollingTime = TimeSpan.FromSeconds(TestTiming.PollingTime);

		

		public static void WaitForState(
			Func<bool> checkState,
			string stateName,
			[CallerMemberName] string caller = null)
		{
			if (checkState == null)
				throw new ArgumentNullException(nameof(checkState));

			if (stateName == null)
				throw new ArgumentNullException(nameof(stateName));

			// An empty stateName passes the null check above, but WaitForStateCore then throws
			// ArgumentException.
			var timeoutReached = !WaitForStateCore(checkState, ExtraCrashTimeout, stateName, null, caller ?? string.Empty);
			if(timeoutReached)
			{
				throw new TimeoutException(
					$"State '{stateName}' failed from '{caller}'.{Environment.NewLine}StackTrace = {new StackTrace()}");
			}
		}
		
		public static void WaitForState(
			Func<bool> checkState,
			Func<string> stateName,
			[CallerMemberName] string caller = null)
		{
			if (checkState == null)
				throw new ArgumentNullException(nameof(checkState));

			if (stateName == null)
				throw new ArgumentNullException(nameof(stateName));

			// stateName is called only when the message is built, so the text can show values read
			// during polling.
			var timeoutReached = !WaitForStateCore(checkState, DefaultTimeout, null, stateName, caller ?? string.Empty);
			if(timeoutReached)
			{
				throw new TimeoutException(
					$"State '{stateName()}' failed from '{caller}'.{Environment.NewLine}StackTrace = {new StackTrace()}");
			}
		}

		public static void WaitForState(
			Func<bool> checkState,
			TimeSpan timeout,
			string stateName,
			[CallerMemberName] string caller = null)
		{
			if (checkState == null)
				throw new ArgumentNullException(nameof(checkState));

			if (stateName == null)
				throw new ArgumentNullException(nameof(stateName));

			var timeoutReached = !WaitForStateCore(checkState, timeout, stateName, null, caller ?? string.Empty);
			if(timeoutReached)
			{
				throw new TimeoutException(
					$"State '{stateName}' failed from '{caller}'.{Environment.NewLine}StackTrace = {new StackTrace()}");
			}
		}

		public static void WaitForEquals<T>(Func<T> getter, T expectedValue, string comment, TimeSpan? timeout = null, [CallerMemberName] string caller = null)
		{
			if(getter == null)
				throw new ArgumentNullException(nameof(getter));
			
			// A null expectedValue is rejected, so this overload cannot wait for a value to become
			// null.
			if(expectedValue == null)
				throw new ArgumentNullException(nameof(expectedValue));

			var waitTimeout = timeout ?? DefaultTimeout;
			
			// Captured by the condition; the message is built after polling, so it shows the last
			// read value.
			T lastValue = default;
			Func<string> stateName = () => $"{comment}. Expected value: '{expectedValue}'. Last value = '{lastValue}'";
			if (!WaitForStateCore(
				() =>
				{
					lastValue = getter();
					// The static object.Equals copes with a null lastValue without throwing.
					return Equals(lastValue, expectedValue);
				},
				waitTimeout,
				null,
				stateName,
				caller ?? string.Empty))
			{
				throw new TimeoutException(
					$"State '{stateName()}' failed from '{caller}'.{Environment.NewLine}StackTrace = {new StackTrace()}");
			}
		}
		
		public static void WaitForEquals<T>(Func<T> getterA, Func<T> getterB, string comment, [CallerMemberName] string caller = null)
		{
			T lastValueA = default;
			T lastValueB = default;
			// Goes through the Func<string> overload, so DefaultTimeout applies. caller is passed
			// on so the message names this method's caller rather than WaitForEquals.
			WaitForState(
				() =>
				{
					lastValueA = getterA();
					lastValueB = getterB();
					return Equals(lastValueA, lastValueB);
				},
				() => comment != null ? $"{comment}. Equals assert fail. ValueA: '{lastValueA}'. ValueB = '{lastValueB}'" : $"Equals assert fail. ValueA: '{lastValueA}'. ValueB = '{lastValueB}'",
				caller);
		}

		internal static bool WaitForStateInternal<T>(T obj, Func<T, bool> check, TimeSpan interval, TimeSpan timeout)
		{
			if(check == null)
				throw new ArgumentNullException(nameof(check));
			
			// The check runs at once and then every interval on the calling thread, so no two
			// checks overlap and none runs after the wait returns.
			var watch = Stopwatch.StartNew();
			bool ret;
			while(!(ret = check(obj)) && watch.Elapsed < timeout)
				Thread.Sleep(interval);
			// Returns false on timeout instead of throwing; the result comes from the last check
			// made.
			return ret;
		}

		private static bool WaitForStateCore(
			Func<bool> checkState,
			TimeSpan timeout,
			string stateName,
			Func<string> getStateName,
			string callerName)
		{
			if (checkState == null)
				throw new ArgumentNullException(nameof(checkState));

			// Exactly one of a non-empty stateName or a getStateName must be given; both or
			// neither throws ArgumentException.
			if (string.IsNullOrEmpty(stateName) && getStateName == null ||
			    !string.IsNullOrEmpty(stateName) && getStateName != null)
				throw new ArgumentException($"{nameof(stateName)}, {nameof(getStateName)}");

			getStateName?.Invoke();
			var watch = new Stopwatch();
			watch.Start();
			
			// Polls on the calling thread, so no two checks overlap and none runs after the wait
			// returns.
			bool ret;
			// The check always runs at least once, even with a zero timeout, and the wait can
			// overrun the timeout by one polling sleep plus one check. With a 2 s timeout and 0.5
			// s polling, a check that never passes runs about five times.
			while (!(ret = checkState()) && watch.Elapsed < timeout)
				Thread.Sleep(PollingTime);
			
			watch.Stop();
			getStateName?.Invoke();
			
			return ret;
		}
	}
}
