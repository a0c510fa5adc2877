/*
 * Adapts the static ExceptionManager to the IExceptionManager interface, so callers can take
 * exception handling as an instance dependency instead of calling the static class. Each method
 * passes its arguments unchanged to the ExceptionManager member with the same name and parameters.
 * The class holds no state of its own.
 */
using System;
using BelveNex.Utilities.v11;

namespace BelveNex.Recorder.Core.Helpers
{
    public class ExceptionService : IExceptionManager
    {
        public void SetEventSourceToAgent()
        {
            ExceptionManager.SetEventSourceToAgent();
        }

        public void HandleException(Exception theException, bool showMessageBox)
        {
            ExceptionManager.HandleException(theException, showMessageBox);
        }

        /// <summary>
        /// The overloads that take eventLogSource pass it first; the overloads without it leave the
        /// choice of source to ExceptionManager.
        /// </summary>
        public void HandleException(string eventLogSource, Exception theException, bool showMessageBox)
        {
            ExceptionManager.HandleException(eventLogSource, theException, showMessageBox);
        }

        public void HandleException(Exception theException)
        {
            ExceptionManager.HandleException(theException);
        }

        public void HandleException(string eventLogSource, Exception theException)
        {
            ExceptionManager.HandleException(eventLogSource, theException);
        }

        public void HandleServerException(Exception theException)
        {
            ExceptionManager.HandleServerException(theException);
        }

        public void HandleServerException(string eventLogSource, Exception theException)
        {
            ExceptionManager.HandleServerException(eventLogSource, theException);
        }
    }

}
