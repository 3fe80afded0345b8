using NUnit.Framework;
using NUnit.Framework.Interfaces;
using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Services;
using Brarovo.Front.Automation.Tests.Core;
using Brarovo.Front.Automation.Tests.Framework.Attributes;

using System;
using System.Linq;
using System.Reflection;

namespace Brarovo.Front.Automation.Tests.Framework
{
    /// <summary>
    /// TestFixture automation tests. Abstract super type to inherit.
    /// </summary>
    [TestFixture]
    [TestTimingConfig(
        viewChangeDelay: TestTiming.ViewChangeDelay,
        controlProcessDelay: TestTiming.ControlProcessDelay)]
    [TestVisualConfig(highlightActiveControl: TestTiming.HighlightActiveControl)]
    [SafeControlProcess(20, 10)]
    [AllowLoginWithInactiveApp]
    [CheckUploadQueue]
    public abstract class AutotestBase
    {
        /// <summary>
        /// Per-test start uses this short timeout, while RestartFront waits FrontStartTimeout; the
        /// launcher is expected to be able to bring Front up quickly between tests.
        /// </summary>
        private static readonly TimeSpan FrontLauncherTimeout = TimeSpan.FromSeconds(TestTiming.FrontLauncherTimeout);
        private static readonly TimeSpan FrontStartTimeout = TimeSpan.FromSeconds(TestTiming.FrontStartingTimeout);
        private static readonly TimeSpan FrontCloseTimeout = TimeSpan.FromSeconds(TestTiming.FrontClosingTimeout);
        private static readonly TimeSpan TryTimeout = TimeSpan.FromSeconds(TestTiming.TryTimeout);
        /// <summary>
        /// Built from nameof parts, so the resource prefix follows renames of these identifiers; it
        /// must match the namespace under which the Scripts folder is embedded.
        /// </summary>
        private static readonly ScriptRunner ScriptRunner = new ScriptRunner(typeof(AutotestBase).Assembly, $"{nameof(Brarovo)}.{nameof(Front)}.{nameof(Automation)}.{nameof(Tests)}.{nameof(Framework)}");

        /// <summary>
        /// Instantiate new testsuite
        /// </summary>
        protected AutotestBase()
        {
        }

        /// <summary>
        /// Created once per fixture in BeforeStartFront and reused by every test; client and
        /// session are replaced on each SetUp and restart.
        /// </summary>
        private FrontLaucherClient frontLauncher;
        private AutomationClient client;
        private ITestSession session;

        /// <summary>
        /// Interface which provides GUI work with Front .NET.
        /// Please, do not use this interface directly.
        /// Use protected members.
        /// </summary>
        protected IAutomationService AutomationService { get { return client.RemoteService; } }

        /// <summary>
        /// Provides services related to current user.
        /// </summary>
        protected ICurrentUserService CurrentUserService => client.RemoteService.CurrentUserService;

        /// <summary>
        /// Provides services related to view management.
        /// </summary>
        protected IViewManager ViewManager => client.RemoteService.ViewManager;

        /// <summary>
        /// Provides services related to keyboard control.
        /// </summary>
        protected IKeyboardService KeyboardService => client.RemoteService.KeyboardService;

        /// <summary>
        /// Provides services related to logging.
        /// </summary>
        protected ILogService LogService => client.RemoteService.LogService;

        /// <summary>
        /// Provides services related to overriding Front settings.
        /// </summary>
        protected IOverrideSettingsService OverrideSettingsService => client.RemoteService.OverrideSettingsService;

        /// <summary>
        /// Provides services related to report printing.
        /// </summary>
        protected IReportService ReportService => client.RemoteService.ReportService;

        /// <summary>
        /// Provides services related to screenshots.
        /// </summary>
        protected IScreenshotService ScreenshotService => client.RemoteService.ScreenshotService;

        /// <summary>
        /// Provides services related to entering cards.
        /// </summary>
        protected ISlideCardService SlideCardService => client.RemoteService.SlideCardService;

        /// <summary>
        /// Provides services related to system properties.
        /// </summary>
        protected ISystemService SystemService => client.RemoteService.SystemService;

        /// <summary>
        /// Like the other service properties, these throw if read before SetUp has created the
        /// client.
        /// </summary>
        protected ISettingsService SettingsService => client.RemoteService.SettingsService;

        protected IModelsService Models => client.RemoteService.ModelsService;

        protected ICashRegisterEmulatorService CashRegisterEmulatorService => client.RemoteService.CashRegisterEmulatorService;

        /// <summary>
        /// Fixture-level setup only creates the launcher; Front itself is started per test in
        /// TestInitialize.
        /// </summary>
        [OneTimeSetUp]
        public void BeforeStartFront()
        {
            // Attributes run before the launcher exists, so they receive a null launcher and
            // client at this stage.
            ProcessAttributes(TestAttributeProcessStage.BeforeFixtureSetUp);

            // create remote Front client
            frontLauncher = new FrontLaucherClient();

            ProcessAttributes(TestAttributeProcessStage.AfterFixtureSetUp);
        }

        /// <summary>
        /// No Front shutdown happens here; fixture teardown is left to the attributes, and then the
        /// last client is disposed.
        /// </summary>
        [OneTimeTearDown]
        public void TearDown()
        {
            ProcessAttributes(TestAttributeProcessStage.BeforeFixtureTearDown);

            ProcessAttributes(TestAttributeProcessStage.AfterFixtureTearDown);
            client?.Dispose();
        }

        protected void RestartFront()
        {
            // The old session id is carried over only so the restart can be logged against the new
            // one.
            var lastId = StopFront();
            StartFront(lastId);
        }

        protected Guid StopFront()
        {
            // Order matters: the session is closed and the client disposed before the process is
            // closed, so the remote log call still reaches a live Front.
            ProcessAttributes(TestAttributeProcessStage.BeforeFrontRestart);
            var lastSessionId = session.Id;
            client.RemoteService.LogService.Info("Closing front from test.");
            client.CloseTestSession(session);
            client.Dispose();
            // Cleared so static helpers fail fast instead of using the disposed client while Front
            // is down.
            TestContext.Clear();
            frontLauncher.CloseFront(FrontCloseTimeout);
            return lastSessionId;
        }

        protected void StartFront(Guid lastSessionId)
        {
            frontLauncher.StartFront(FrontStartTimeout);
            client = new AutomationClient();
            // The session open here waits a fixed 180 seconds, unlike TestInitialize, which waits
            // FrontStartTimeout.
            session = client.OpenTestSession(NUnit.Framework.TestContext.CurrentContext.Test.Name, TimeSpan.FromSeconds(180));
            TestContext.Init(client.RemoteService);
            client.RemoteService.LogService.Info($"Front restarted. Test Session changed from {lastSessionId} to {session.Id}");
            ProcessAttributes(TestAttributeProcessStage.AfterFrontRestart);
        }

        protected string RunEmbeddedScript(string scriptName, System.Collections.Generic.IDictionary<string, string> args = null)
        {
            // Null args log as an empty list; pairs are shown as "key = value" joined by commas.
            var argsString = args != null ? string.Join(", ", args.Select(p => p.Key + " = " + p.Value)) : string.Empty;
            LogService.Info($"Executing embedded script '{scriptName}'. Args: {argsString}");
            return ScriptRunner.RunEmbeddedScript(frontLauncher, scriptName, args);
        }

        /// <summary>
        /// Драйвер подсистемы автоматизации Front .NET - запуск экземпляра Front .NET.
        /// Этот метод должен быть вызван перед запуском каждого тестового сценария.
        /// </summary>
        [SetUp]
        public void TestInitialize()
        {
            // Cleared so that a set-up failing before the session opens is not taken for the
            // previous test's session in TestCleanup.
            session = null;
            // Attributes get the previous test's client here, since the new one is created below.
            ProcessAttributes(TestAttributeProcessStage.BeforeSetUp);

            // create remote Front client
            frontLauncher.StartFront(FrontLauncherTimeout);
            // The client is created only after the launcher start call returns; the session open
            // then waits up to FrontStartTimeout for Front to answer.
            client?.Dispose();
            client = new AutomationClient();
            session = client.OpenTestSession(NUnit.Framework.TestContext.CurrentContext.Test.Name, FrontStartTimeout);
            // Static helpers such as CafeSession go through TestContext, so it must be initialised
            // before AfterSetUp attributes run.
            TestContext.Init(client.RemoteService);

            ProcessAttributes(TestAttributeProcessStage.AfterSetUp);
        }

        [TearDown]
        public void TestCleanup()
        {
            ProcessAttributes(TestAttributeProcessStage.BeforeTearDown);

            // Cleared first so cached external services never leak into the next test.
            TestContext.Clear();

            if (session != null)
            {
                var sessionName = session.Name;
                var sessionId = session.Id;

                // Anything other than Failed, including skipped or inconclusive, takes the normal
                // path and closes the session.
                if (NUnit.Framework.TestContext.CurrentContext.Result.Outcome.Status != TestStatus.Failed)
                {
                    client.RemoteService.LogService.Info("Test Cleanup for passed test");
                    client.CloseTestSession(session);
                }
                else
                if (!FixtureManager.FrontAlreadyStarted)
                {
                    // The screenshot and log lines must come before KillFront, because they go
                    // through the running Front.
                    ScreenshotService.TakeScreenshot($"{sessionName} failed");
                    client.RemoteService.LogService.Info("Test " + NUnit.Framework.TestContext.CurrentContext.Test.Name + " failed");
                    client.RemoteService.LogService.Info("Front killed by FrontLauncher");
                    frontLauncher.KillFront();
                    // Logs are copied before the local Logs and EntitiesStorage are deleted, so
                    // the next test starts from fresh storage without losing this failure's logs.
                    frontLauncher.CopyItemFromCashServer($"{sessionName} ({sessionId})", "Logs");
                    frontLauncher.DeleteItem("EntitiesStorage");
                    frontLauncher.DeleteItem("Logs", TryTimeout);

                    ProcessAttributes(TestAttributeProcessStage.AfterEntitiesStorageDelete);
                }
            }
            else
            {
                // With no session, SetUp failed before opening one, so Front is killed without
                // collecting anything.
                frontLauncher.KillFront();
            }

            ProcessAttributes(TestAttributeProcessStage.AfterTearDown);
        }

        /// <summary>
        /// Attributes are read by reflection on every stage, inherited ones included; the order
        /// among several attributes is whatever reflection returns.
        /// </summary>
        private void ProcessAttributes(TestAttributeProcessStage stage)
        {
            // NOTE: not efficient
            var attributes = GetType().GetCustomAttributes<TestParameterAttribute>(true);
            foreach (var attribute in attributes)
            {
                attribute.Process(stage, frontLauncher, client, ScriptRunner);
            }
        }
    }
}
