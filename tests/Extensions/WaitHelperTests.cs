/*
 * Tests of WaitHelper's polling waits. Each wait must return once its condition or value holds,
 * throw a TimeoutException naming the state or comment when it does not, and reject null or empty
 * arguments. A slow check must never run twice at once and must not be running once the wait has
 * ended.
 */
using System;
using System.Threading;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Tests.Extensions
{
	[TestFixture]
	public class WaitHelperTests
	{
		[Test]
		public void WaitForState_ReturnsOnceStateHolds_AndNamesStateOnTimeout()
		{
			var polls = 0;
			// The counter makes the condition false on the first poll and true from the second, so
			// the call can only return after at least two polls.
			WaitHelper.WaitForState(() => ++polls >= 2, TimeSpan.FromSeconds(5), "second poll");
			Assert.GreaterOrEqual(polls, 2);

			var error = Assert.Throws<TimeoutException>(() => WaitHelper.WaitForState(() => false, TimeSpan.FromMilliseconds(300), "never"));
			StringAssert.Contains("State 'never' failed from", error.Message);
		}

		[Test]
		public void WaitForState_RunsASlowCheckOnceAtATimeAndNotAfterItReturns()
		{
			var running = 0;
			var overlapped = false;
			Assert.Throws<TimeoutException>(() => WaitHelper.WaitForState(() =>
			{
				// Counts checks in progress; a value above 1 on entry means two checks overlapped.
				overlapped |= Interlocked.Increment(ref running) > 1;
				// Each check takes 400 ms against a 600 ms timeout, so the timeout falls during
				// the second check, which must finish before the exception surfaces for the count
				// to be 0 below.
				Thread.Sleep(400);
				Interlocked.Decrement(ref running);
				return false;
			}, TimeSpan.FromMilliseconds(600), "slow check"));

			Assert.AreEqual(0, running, "no check runs after the wait");
			Assert.False(overlapped);
		}

		[Test]
		public void WaitForState_RejectsMissingArguments()
		{
			Assert.Throws<ArgumentNullException>(() => WaitHelper.WaitForState(null, "state"));
			Assert.Throws<ArgumentNullException>(() => WaitHelper.WaitForState(() => true, (string)null));
			// NUnit's Assert.Throws matches the exact type, so an empty state name must give
			// ArgumentException itself, not the ArgumentNullException that null gives.
			Assert.Throws<ArgumentException>(() => WaitHelper.WaitForState(() => true, TimeSpan.FromSeconds(1), string.Empty));
			Assert.Throws<ArgumentNullException>(() => WaitHelper.WaitForEquals(() => "a", (string)null, "comment", null));
		}

		[Test]
		public void WaitForEquals_WaitsForValueAndNamesItOnTimeout()
		{
			var value = 0;
			// The reads return 1, 2 and 3, so the wait returns with the value at 3, which the next
			// call compares through an expected-value delegate.
			WaitHelper.WaitForEquals(() => ++value, 3, "third read", TimeSpan.FromSeconds(5));
			WaitHelper.WaitForEquals(() => value, () => 3, "same value");

			var error = Assert.Throws<TimeoutException>(() => WaitHelper.WaitForEquals(() => 1, 2, "sum", TimeSpan.FromMilliseconds(300)));
			StringAssert.Contains("sum. Expected value: '2'", error.Message);
		}
	}
}
