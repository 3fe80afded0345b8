/*
 * Around a fixture, calls the launcher's cash-server copy methods with a backup item name and a
 * storage item name. CopyItemFromCashServer runs after fixture set-up, and CopyItemToCashServer
 * runs each time the entities storage is deleted.
 */
using System;
using Brarovo.Front.Automation.Tests.Core;


namespace Brarovo.Front.Automation.Tests.Framework.Attributes
{
	public sealed class RestoreEntitiesStorageAttribute : TestParameterAttribute
	{
		public override void Process(TestAttributeProcessStage stage, FrontLaucherClient launcher, AutomationClient service, ScriptRunner scriptRunner)
		{      
			// The same pair of names is passed at both stages, so both copy calls work on the same
			// two items.
			const string backupItemName = "EntitiesStorageBackup";
			const string targetItemName = "EntitiesStorage";

			switch (stage)
			{
				case TestAttributeProcessStage.AfterFixtureSetUp:
					// The launcher is checked only in these two cases. Every other stage,
					// including all tear-downs, ignores its arguments.
					if (launcher == null)
						throw new ArgumentNullException("launcher");
					launcher.CopyItemFromCashServer(backupItemName, targetItemName);
					break;

				case TestAttributeProcessStage.AfterEntitiesStorageDelete:
					if (launcher == null)
						throw new ArgumentNullException("launcher");
					launcher.CopyItemToCashServer(backupItemName, targetItemName);
					break;
			}
		}
	}
}
