/*
 * Defines event argument types for page-list changes, printing and user actions. Page-change
 * arguments carry a change type plus optional new and old indexes. The print and action arguments
 * derive from CancelEventArgs, so handlers can read the dialog or action and set Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.FenleVel
{
    public class PagesChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Both indexes default to -1 and the type defaults to Reset, so any field the chosen
        /// constructor skips keeps that default.
        /// </summary>
        public PagesChangeTypeEnum PagesChangeType = PagesChangeTypeEnum.Reset;
        public int NewIndex = -1;
        public int OldIndex = -1;

        public PagesChangeEventArgs( PagesChangeTypeEnum changeType )
        {
            this.PagesChangeType = changeType;
        }
        public PagesChangeEventArgs( PagesChangeTypeEnum changeType, int newIndex )
        {
            this.PagesChangeType = changeType;
            this.NewIndex = newIndex;
        }
        public PagesChangeEventArgs( PagesChangeTypeEnum changeType, int newIndex, int oldIndex )
        {
            this.PagesChangeType = changeType;
            this.NewIndex = newIndex;
            this.OldIndex = oldIndex;
        }
    }

    public class PreviewPrintEventArgs : CancelEventArgs
    {
        private PrintDialog printDialog;

        /// <summary>
        /// The dialog is stored as given, with no null check, and is then exposed read-only.
        /// </summary>
        public PreviewPrintEventArgs( PrintDialog printDialog )
        {
            this.printDialog = printDialog;
        }

        public PrintDialog PrintDialog
        {
            get { return printDialog; }
        }
    }

    public class UserActionEventArgs : CancelEventArgs
    {
        private FenleVelActionEnum _previewAction;

        public UserActionEventArgs( FenleVelActionEnum previewAction )
        {
            this._previewAction = previewAction;
        }

        public FenleVelActionEnum PreviewAction
        {
            get { return _previewAction; }
        }
    }
}
