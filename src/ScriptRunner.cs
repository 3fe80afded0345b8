/*
 * Runs PowerShell scripts embedded in an assembly through a FrontLaucherClient. A script name is
 * mapped to a manifest resource name, and that resource is checked to exist. It is uploaded to the
 * launcher under that name unless the launcher already lists it, and then run with the given
 * arguments; the script's string result is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using Brarovo.Front.Automation.Tests.Core;

namespace Brarovo.Front.Automation.Tests.Framework
{
    public sealed class ScriptRunner
    {
        private const string ScriptsFolder = "Scripts";
        
        private readonly Assembly assembly;
        private readonly string defaultNamespace;

        public ScriptRunner(Assembly assembly, string defaultNamespace)
        {
            this.assembly = assembly;
            this.defaultNamespace = defaultNamespace;
        }

        public string RunEmbeddedScript(FrontLaucherClient frontLauncher, string scriptName, IDictionary<string, string> args)
        {
            if(scriptName == null)
                throw new ArgumentNullException(nameof(scriptName));

            // For example, namespace "A.B" and name "Foo" give "A.B.Scripts.Foo.ps1", because
            // embedded resource names join namespace and folder path with dots.
            var resourceName = $"{defaultNamespace}.{ScriptsFolder}.{scriptName}.ps1";
            // Checking first gives an error that names the script, instead of a failure later
            // during upload.
            var resourceInfo = assembly.GetManifestResourceInfo(resourceName);
            if(resourceInfo == null)
                throw new InvalidOperationException($"Script '{scriptName}' not found in '{assembly.FullName}'");

            UploadEmbeddedScript(frontLauncher, resourceName);
            return frontLauncher.RunScript(resourceName, args);
        }

        private void UploadEmbeddedScript(FrontLaucherClient frontLauncher, string resourceName)
        {
            // Only the name is compared, so a script already listed under that name is run without
            // uploading its text again.
            if(frontLauncher.GetAllScripts().Contains(resourceName))
                return;

            using(var resourceStream = assembly.GetManifestResourceStream(resourceName))
            {
                if(resourceStream == null)
                    throw new InvalidOperationException($"Script file '{resourceName}' not found in '{assembly.FullName}'");

                using(var reader = new StreamReader(resourceStream))
                {
                    var scriptText = reader.ReadToEnd();
                    frontLauncher.UploadScript(resourceName, scriptText);
                }
            }
        }
    }
}
