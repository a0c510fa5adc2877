/*
 * Declares exception handling entry points that vary by whether a message box is shown, whether an
 * event log source is named, and whether handling is server-side.
 */
using System;

namespace BelveNex.Utilities.v11
{
    public interface IExceptionManager
    {
        void SetEventSourceToAgent();

        void HandleException(Exception theException, Boolean showMessageBox);

        void HandleException(String eventLogSource, Exception theException, Boolean showMessageBox);

        void HandleException(Exception theException);

        void HandleException(String eventLogSource, Exception theException);

        void HandleServerException(Exception theException);

        void HandleServerException(String eventLogSource, Exception theException);
    }
}
