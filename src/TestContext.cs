/*
 * Static holder that gives test helpers the automation service of the current Front session, plus
 * a cache of external services for that session. Init sets the service, and Clear drops both the
 * service and the cache. Between Clear and the next Init, every accessor throws
 * InvalidOperationException. The state is static, so all callers share it.
 */
using System;
using System.Collections.Generic;

using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Services;

namespace Brarovo.Front.Automation.Tests.Framework
{
    public static class TestContext
    {
        private static IAutomationService service;
        /// <summary>
        /// Cached by requested type, and emptied in Clear so that services from a previous Front
        /// session are not reused.
        /// </summary>
        private static readonly Dictionary<Type, object> ExternalServices = new Dictionary<Type, object>();

        public static IViewManager ViewManager => AutomationService.ViewManager;
        public static ISlideCardService SlideCardService => AutomationService.SlideCardService;
        public static ICurrentUserService CurrentUserService => AutomationService.CurrentUserService;
        public static IReportService ReportService => AutomationService.ReportService;
        public static ISystemService SystemService => AutomationService.SystemService;
        public static ILogService LogService => AutomationService.LogService;

        private static IAutomationService AutomationService
        {
            get
            {
                if(service == null)
                    throw new InvalidOperationException("TestContext not initialized");

                return service;
            }
        }

        internal static void Init(IAutomationService automationService)
        {
            service = automationService;
        }

        public static void Clear()
        {
            ExternalServices.Clear();
            service = null;
        }

        public static TService GetExternalService<TService>()
        {
            if(service == null)
                throw new InvalidOperationException("TestContext not initialized");

            object val;
            // The first request for a type is fetched from the service and stored; later requests
            // return the stored object, cast to TService.
            if(!ExternalServices.TryGetValue(typeof(TService), out val))
            {
                val = service.GetExternalService<TService>();
                ExternalServices.Add(typeof(TService), val);
            }
            return (TService)val;
        }
    }
}
