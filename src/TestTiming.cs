/*
 * Holds shared timing constants: timeouts and a polling time as doubles, two delays as ints, and a
 * highlight default.
 */
namespace Brarovo.Front.Automation.Tests.Framework
{
	public static class TestTiming
	{
		public const double FrontLauncherTimeout = 10;

		public const double FrontStartingTimeout = 240;

		public const double FrontClosingTimeout = 120;

		public const double CrashTimeout = 20;

		public const double PaymentTimeout = 60;

		public const double TryTimeout = 10;

		public const double PollingTime = 0.25;

        public const double ExtraCrashTimeout = 30;

        public const double IncreasedCrashTimeout = 120; //2min
        
		/// <summary>
		/// These three are compile-time int and bool constants matching the constructor types of
		/// TestTimingConfigAttribute and TestVisualConfigAttribute, so they can be passed as
		/// attribute arguments.
		/// </summary>
		public const int ViewChangeDelay = 0;
		
		public const int ControlProcessDelay = 0;

		public const bool HighlightActiveControl = true;
	}
}
