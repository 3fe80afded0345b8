/*
 * Waits for the numpad to report itself active before writing the value; the string-named wait
 * uses the extra crash timeout and throws TimeoutException if it expires.
 */
using System;
using Brarovo.Front.Automation.Interfaces.Controls;
namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Core
{
	public static class NumpadExtensions
	{
		public static void SetValueSafe(this INumpad numpad, string value)
		{
			if(numpad == null)
				throw new ArgumentNullException(nameof(numpad));

			WaitHelper.WaitForState(() => numpad.IsActive, $"SetValueSafe numpad '{numpad.Name}' IsActive");
			numpad.Value = value;
		}
	}
}
