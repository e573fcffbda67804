/*
 * Declares the contracts around an interference run: a callback that receives stage progress and
 * is asked whether a cancel is pending, a displayer that shows, keeps, previews, exports, clears
 * and closes InterferenceResult lists, and a requester told whether the run was cancelled or
 * finished with its results.
 */
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.Components.ComponentUtility
{
    ///////////
    // IInterferenceCallback
    ///////////
    public interface IInterferenceCallback
    {
        void StartProgress(int denominator, int stage);
        void IncrementProgress(int increment);
        bool CancelPending();
    };
    // End IInterferenceCallback

    ///////////
    // IInterferenceResultDisplayer
    ///////////
    public interface IInterferenceResultDisplayer
    {
        // Make Result Selected
        void KeepInterference(List<InterferenceResult> results, bool bKeep);

        // Make Result previewBody Visible
        void ShowAllPreviews(bool bShow);

        // Display Result
        void DisplayResults(List<InterferenceResult> results);

        // clear results
        void ClearResults(bool bClosing = false);

        // export results
        void ExportResults(List<InterferenceResult> resultsToExport);

        // close
        void Close();
    };
    // End IInterferenceResultDisplayer

    ///////////
    // IInterferenceRequester
    ///////////
    public interface IInterferenceRequester
    {
        void Cancelled();
        void Finished(List<InterferenceResult> results);
    }
    // End IInterferenceRequester
}
