using System;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Exceptions
{
    /// <summary>
    /// Thrown when a flow meets a view it does not expect.
    /// </summary>
    public class UnexpectedViewException : Exception
    {
        public UnexpectedViewException()
            : base("Unexpected view")
        {
        }

        public UnexpectedViewException(IView view)
            : base($"Unexpected view '{view?.TypeName}'")
        {
        }
    }
}
