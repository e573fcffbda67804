using System;
using System.ServiceModel;

namespace Cube.Recorder
{
    /// <summary>
    /// Service interface, 
    /// Attribute SessionMode=Required, CallbackContract=typeof(IListenerCallback) are used represent duplex communication.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IListenerCallback))]
    public interface IListeningService
    {
        /// <summary>
        /// string fullpath path to memberproxy.cs. 
        /// </summary>
        /// <returns>Return null when the ListenerService does not have a proxy dll.</returns>
        [OperationContract]
        string ProxyDll();

        /// <summary>
        /// Get Message log from listener side.
        /// </summary>
        /// <param name="clear">Whether to clear the log after getting the log.</param>
        /// <returns>Message log content.</returns>
        [OperationContract]
        string GetMessageLog(bool clear);

        /// <summary>
        /// Get Exception log from listener side.
        /// </summary>
        /// <param name="clear">Whether to clear the log after getting the log.</param>
        /// <returns>Exception log content.</returns>
        [OperationContract]
        string GetExceptionLog(bool clear);

        /// <summary>
        /// Get CodeGeneration log from listener side.
        /// </summary>
        /// <param name="clear">Whether to clear the log after getting the log.</param>
        /// <returns>CodeGeneration log content.</returns>
        [OperationContract]
        string GetCodeGenerationLog(bool clear);

        /// <summary>
        /// Save all 3 kind logs to a default folder. And can optionaly clear the logs.
        /// </summary>
        /// <param name="clearLogs">Whether to clear the 3 logs.</param>
        /// <returns>return true if file is saved.</returns>
        [OperationContract]
        bool SaveLogs(bool clearLogs);

        /// <summary>
        /// Append all 3 kind logs to files on the fly. And can optionaly clear the logs.
        /// </summary>
        /// <param name="clearLogs">Whether to clear the 3 logs.</param>
        /// <returns>return true if file is saved.</returns>
        [OperationContract]
        bool AppendLogs(bool clearLogs);

        /// <summary>
        /// Path for the 3 log files.
        /// </summary>
        /// <returns>path</returns>
        [OperationContract]
        string LogPath();

        /// <summary>
        /// Recording proxy calls control returns.
        /// </summary>
        /// <param name="id">Listener service ID or process ID.</param>
        /// <returns>Return whether the operation is successful.</returns>
        [OperationContract]
        ReturnData RecordingStarted(int id);

        /// <summary>
        /// After this call,Codegenation output will not be updated. 
        /// </summary>
        /// <param name="id">Listener service ID or process ID.</param>
        /// <returns>Return whether the operation is successful.</returns>
        [OperationContract]
        ReturnData RecordingStopped(int id);

        /// <summary>
        /// Register the service proxy to the listener.
        /// </summary>
        /// <param name="processId">Process ID of the current application.</param>
        /// <returns>Return whether the operation is successful.</returns>
        [OperationContract]
        ReturnData RegisterListener(int processId);

        /// <summary>
        /// Unregister the service proxy from the listener.
        /// </summary>
        /// <param name="processId">Process ID of the current application.</param>
        /// <returns>Return whether the operation is successful.</returns>
        [OperationContract]
        ReturnData UnregisterListener(int processId);

        /// <summary>
        /// Connect to bound application.
        /// </summary>
        /// <returns>Bound application process ID.</returns>
        [OperationContract]
        int GetProcessId();

        /// <summary>
        /// Get the using statements from the ListenerService.
        /// </summary>
        [OperationContract]
        string GetUsingStatements();

        /// <summary>
        /// Get the assemly references from the ListenerService.
        /// </summary>
        [OperationContract]
        string GetAssemblyReferences();

        /// <summary>
        /// Get the proxy type ("Recorder" or "Interface").
        /// </summary>
        [OperationContract]
        string GetProxyType();

        /// <summary>
        /// Show the settings dialog.
        /// </summary>
        [OperationContract]
        void ShowSettings();

        /// <summary>
        /// Get the test fixture attribute.
        /// </summary>
        [OperationContract]
        string GetTestFixtureAttribute();

        /// <summary>
        /// Get the test attribute.
        /// </summary>
        [OperationContract]
        string GetTestAttribute();

        /// <summary>
        /// Get the proxy variable name.
        /// </summary>
        [OperationContract]
        string GetProxyVarName();
    }
}
