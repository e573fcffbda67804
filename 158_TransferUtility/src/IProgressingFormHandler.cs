/*
 * Defines what a progress form must supply: library and family label updates, progress bar
 * stepping, error dialogs and cancel handling.
 */
using System;

namespace TransferUtility
{
    public interface IProgressingFormHandler 
    {
        void SetLibraryLabelText(string libName, int current, int total);
        void SetFamilyLabelText(string famName, int current, int total);
        void SetPostProcessLibLabelText(string libName, int current, int total);
        void SetPostProcessFamilyLabelText(string famName, int current, int total);
        void InitProgressBar(int families);
        void UpdateFamilyStep();
        void UpdateLibCatStep(int step);
        /// <summary>
        /// Receives the transfer state, library, entity and exception, and returns a string reply.
        /// </summary>
        string DisplayErrorDialog(TransferCommand.TransferState state, string libName, string entityName, Exception ex);
        bool Canceled { get; set; }
        bool CancelConfirm();
    }
}
