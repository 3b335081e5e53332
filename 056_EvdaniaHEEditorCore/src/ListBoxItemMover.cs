/*
 * Reorders the entries of one WinForms ListBox and moves the selected entry between it and another
 * ListBox, setting the selection to the moved entry. The constructor fixes the list box that the
 * reorder methods act on. Each public method reads a SelectedIndex and checks that the move is
 * possible. It then either performs the move and returns true, or shows an error dialog through
 * ShowMessage and returns false. Up and down moves swap neighbours through MoveSelection, while
 * transfers between boxes share MoveItemFromTo.
 */
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Helper class for Listbox operations
    /// </summary>
    internal class ListBoxItemMover
    {
        /// <summary>
        /// The list box that the Move methods reorder, and one side of every transfer; it is fixed
        /// at construction.
        /// </summary>
        private readonly ListBox _lbToModify;

        /// <summary>
        /// Constructor for ListBoxItemMover
        /// </summary>
        public ListBoxItemMover(ListBox lbToModify)
        {
            _lbToModify = lbToModify;
        }

        /// <summary>
        /// Move selection to first
        /// </summary>
        /// <returns></returns>
        public bool MoveSelectionToFirst()
        {
            var lResult = false;
            var lSelectedListIndex = _lbToModify.SelectedIndex;
            // Index 0 is already first and -1 means nothing is selected; both show the error
            // dialog and return false.
            if (lSelectedListIndex > 0)
            {
                var changedItem = _lbToModify.Items[lSelectedListIndex] as string;
                _lbToModify.Items.RemoveAt(lSelectedListIndex);
                _lbToModify.Items.Insert(0, changedItem);
                _lbToModify.SelectedIndex = 0;
                lResult = true;
            }
            else { ShowMessage("MoveSelectionToFirst", lSelectedListIndex, _lbToModify); }
            return lResult;
        }

        /// <summary>
        /// Move selection to last
        /// </summary>
        /// <returns></returns>
        public bool MoveSelectionToLast()
        {
            var lResult = false;
            var lSelectedListIndex = _lbToModify.SelectedIndex;
            // Rejects both no selection and the last item. Example with four items and index 1: a
            // copy goes to index 4 and is selected, then the original at 1 is removed, leaving the
            // copy at index 3, the new end.
            if (lSelectedListIndex >= 0 && lSelectedListIndex < _lbToModify.Items.Count - 1)
            {
                var changedItem = _lbToModify.Items[lSelectedListIndex] as string;
                var lNextIndex = _lbToModify.Items.Count;
                _lbToModify.Items.Insert(lNextIndex, changedItem);
                _lbToModify.SelectedIndex = lNextIndex;
                _lbToModify.Items.RemoveAt(lSelectedListIndex); //items are shifted up, no changes necessary
                lResult = true;
            }
            else
            {
                ShowMessage("MoveSelectionToLast", lSelectedListIndex, _lbToModify);
            }
            return lResult;
        }

        /// <summary>
        /// Move selection up
        /// </summary>
        /// <returns></returns>
        public bool MoveSelectionUp()
        {
            bool lResult = false;

            var lSelectedListIndex = _lbToModify.SelectedIndex;
            if (lSelectedListIndex > 0)
            {
                MoveSelection(lSelectedListIndex, true);
                lResult = true;
            }
            else { ShowMessage("MoveSelectionUp", lSelectedListIndex, _lbToModify); }
            return lResult;
        }

        /// <summary>
        /// Move selection down
        /// </summary>
        public bool MoveSelectionDown()
        {
            var lResult = false;
            var lSelectedListIndex = _lbToModify.SelectedIndex;
            // The upper bound Count - 1 keeps oldIndex + 1 inside the list for MoveSelection. The
            // last item and no selection both lead to the dialog.
            if (lSelectedListIndex >= 0 && lSelectedListIndex < _lbToModify.Items.Count - 1)
            {
                MoveSelection(lSelectedListIndex, false);
                lResult = true;
            }
            else { ShowMessage("MoveSelectionDown", lSelectedListIndex, _lbToModify); }
            return lResult;
        }

        /// <summary>
        /// Get selection from listbox
        /// </summary>
        /// <param name="lbOther"></param>
        /// <returns></returns>
        public bool GetSelectionFrom(ListBox lbOther)
        {
            return MoveItemFromTo(lbOther, _lbToModify);
        }

        /// <summary>
        /// Move selection to listbox
        /// </summary>
        /// <param name="lbOther"></param>
        /// <returns></returns>
        public bool MoveSelectionTo(ListBox lbOther)
        {
            return MoveItemFromTo(_lbToModify, lbOther);
        }

        private static bool MoveItemFromTo(ListBox lbFrom, ListBox lbTo)
        {
            var lReturn = false;
            var lIndx = lbFrom.SelectedIndex;
            if (lIndx >= 0)
            {
                lReturn = true;
                // The item is read before either box changes, and the source entry is removed only
                // after the target insert, using the index captured above.
                var moveItem = lbFrom.Items[lIndx] as string; //get item to move
                //Destination listbox handling
                var selInd = lbTo.SelectedIndex; //get highlightPosition in lbTo
                // Inserts right after the target's selection; for example, selection 0 of three
                // items gives position 1. With no selection or the last item selected, it appends
                // instead, which for the last item gives the same position.
                if (selInd >= 0 && selInd < lbTo.Items.Count - 1)
                {
                    lbTo.Items.Insert(selInd + 1, moveItem);
                    lbTo.SelectedIndex = selInd + 1;
                }
                else
                {
                    lbTo.Items.Add(moveItem);
                    lbTo.SelectedIndex = lbTo.Items.Count - 1;
                }

                //Origin BoX handling
                lbFrom.Items.RemoveAt(lIndx);
            }
            else
            {
                ShowMessage("MoveItemFromTo", lIndx, lbFrom);
            }
            return lReturn;
        }
        private void MoveSelection(int oldIndex, bool moveUp)
        {
            int newIndex = moveUp ? oldIndex - 1 : oldIndex + 1;
            // Swaps through a temporary, and callers guarantee that newIndex is inside the list.
            // Moving the selection along with the item lets repeated calls keep moving the same
            // entry.
            var changedItem = _lbToModify.Items[newIndex] as string;
            _lbToModify.Items[newIndex] = _lbToModify.Items[oldIndex];
            _lbToModify.Items[oldIndex] = changedItem;
            _lbToModify.SelectedIndex = newIndex;
        }
        private static void ShowMessage(string method, int index, ListBox lb)
        {
            // Shows a modal dialog naming the failed method, the selected index, the item count
            // and the list box name. Callers still return false after it closes.
            MessageBox.Show("Ausführen von " + method + " nicht möglich. " +
                            "Auswahl " + index + ", " + lb.Items.Count +
                            " Elemente in Listbox " + lb.Name + "!!!", "Fehler");
        }
    }
}
