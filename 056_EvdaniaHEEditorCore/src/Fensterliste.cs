/*
 * Keeps a registry of open dialogs, both WinForms forms wrapped in WinFormWrapper and WPF windows,
 * behind IViewModelForFensterliste. The registry is keyed by window id and mirrored in an optional
 * ListView. A second dictionary maps ids to list items so that title changes can be shown.
 * ShowFensterlistenDialog shows a window and hooks its load event, which adds it through
 * AddWindowToFensterliste. The window's closed event, or RemoveFensterFromFensterliste, removes it
 * again. Bulk operations walk the ListView items and find each window by the item's Name, which is
 * its id. Without a ListView they return early as if nothing were open. Clicking an item brings
 * its window back to the front.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using Evdania.Gui.Forms;
using evdania.Gui.Wpf;

namespace Evdania.HE_Editor.Core
{
    public class Fensterliste
    {
        public Icon Icon { get; set; }

        private ListView listViewFenster;
        /// <summary>
        /// When set, WinForms dialogs are shown through this delegate instead of with the main form
        /// as owner.
        /// </summary>
        private readonly ShowModelessFormMethod? _showModelessForm;

        /// <summary>
        /// Maps id to list item even without a ListView, so WindowTitelChanged can update the item
        /// text.
        /// </summary>
        private Dictionary<string, ListViewItem> dictListViewItem = new Dictionary<string, ListViewItem>();
        /// <summary>
        /// Maps id to window and is the authoritative set of listed windows; GetOpenWindowCount
        /// counts it.
        /// </summary>
        private Dictionary<string, IViewModelForFensterliste> dictFensterliste = new Dictionary<string, IViewModelForFensterliste>();

        public delegate void ShowModelessFormMethod(System.Windows.Forms.Form frm);

        public Fensterliste(ListView listView, Icon icon, ShowModelessFormMethod? showModelessFormMethod)
        {
            listViewFenster = listView;
            // A null ListView is allowed; the click handler is attached only when one exists.
            if (listViewFenster != null)
            {
                listViewFenster.Click += listViewFenster_Click;
            }

            Icon = icon;
            _showModelessForm = showModelessFormMethod;
        }

        /// <summary>
        /// Ermittlung der ausgewählten Gruppen für Teil-Export/Import
        /// </summary>
        internal Dictionary<string, List<string>> DictionarySelectedGroupPartsTabellen
        {
            get
            {
                Dictionary<string, List<string>> ret = new Dictionary<string, List<string>>();

                foreach (var item in dictFensterliste.Values)
                {
                    if (item is WinFormWrapper form && form.Form is IFrmTabellendialogInfo frmTabelle)
                    {
                        // Each open table dialog contributes one entry; Add throws if two of them
                        // share an ObjekttypName.
                        ret.Add(frmTabelle.ObjekttypName, frmTabelle.SelectedGroupParts);
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Prüft, ob alle derzeit geöffneten Dialoge geschlossen werden können.
        /// </summary>
        /// <returns>"True" wenn alle derzeit geöffneten Dialoge geschlossen werden können, sonst "false".</returns>
        public bool CanCloseAllWindows()
        {
            // Without a ListView no dialog is checked, so closing is always allowed.
            if (listViewFenster == null)
            {
                return true;
            }

            for (var i = 0; i < listViewFenster.Items.Count; i++)
            {
                var item = listViewFenster.Items[i];
                if (dictFensterliste.ContainsKey(item.Name))
                {
                    var itemform = dictFensterliste[item.Name];

                    // Only object dialogs are asked; table dialogs and WPF windows always count as
                    // closable.
                    if (itemform is WinFormWrapper itemformWrapper && itemformWrapper.Form is IFrmObjektDialog itemformObjektdialog)
                    {
                        if (!itemformObjektdialog.CanClose())
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Alle geöffneten Dialoge werden geschlossen und aus der Fensterliste entfernt.
        /// </summary>
        public bool CloseAllWindows(bool keepWpfDialogs = false)
        {
            bool closed = true;

            if (listViewFenster == null)
            {
                return true;
            }

            foreach (ListViewItem item in listViewFenster.Items)
            {
                if (dictFensterliste.ContainsKey(item.Name))
                {
                    var wpfWnd = dictFensterliste[item.Name];
                    // With keepWpfDialogs set, WPF windows stay open and stay listed; all others
                    // are closed.
                    if (!keepWpfDialogs || !wpfWnd.IsWpfWindow) {
                        var itemform = wpfWnd as WinFormWrapper;
                        if (itemform is WinFormWrapper itemformWrapper)
                        {
                            if (itemformWrapper.Form is IFrmObjektDialog itemformObjektdialog)
                            {
                                // A dialog that refuses still gets CloseDialog, stays listed and
                                // makes the result false, while the loop goes on with the other
                                // windows.
                                if (!itemformObjektdialog.CanClose())
                                {
                                    // eingabe für Name fehlt
                                    closed = false;
                                    itemformObjektdialog.CloseDialog();
                                    continue;
                                }
                            }
                        }
                        // Detaching first stops WindowClosed from also handling this window during
                        // Close; the entry is then removed explicitly.
                        wpfWnd.WindowClosed -= this.WindowClosed;
                        wpfWnd.TitelChanged -= this.WindowTitelChanged;
                        wpfWnd.Close();
                        RemoveFensterFromFensterliste(wpfWnd);
                    }
                }
            }
            return closed;
        }

        /// <summary>
        /// Alle geöffneten Dialoge werden geschlossen und aus der Fensterliste entfernt.
        /// </summary>
        public bool CloseAllWindowsNoValidation(bool keepWpfDialogs = false)
        {
            if (listViewFenster == null)
            {
                return true;
            }

            for (var i = 0; i < listViewFenster.Items.Count; i++)
            {
                var item = listViewFenster.Items[i];
                if (dictFensterliste.ContainsKey(item.Name))
                {
                    var itemform = dictFensterliste[item.Name];

                    if (itemform is WinFormWrapper itemformWrapper)
                    {
                        // Validation is switched off on each form and all its nested controls,
                        // then CloseAllWindows does the closing, including its CanClose checks.
                        DisableValidationForControl(itemformWrapper.Form);
                    }
                }
            }
            return CloseAllWindows(keepWpfDialogs);
        }

        /// <summary>
        /// Recurses depth-first through the Controls tree of the given control.
        /// </summary>
        private void DisableValidationForControl(System.Windows.Forms.Control control)
        {
            control.CausesValidation = false;

            foreach (var child in control.Controls)
            {
                if (child is System.Windows.Forms.Control childControl)
                {
                    DisableValidationForControl(childControl);
                }
            }
        }

        /// <summary>
        /// Prüft, ob in der Fensterliste wenigstenseine ObjektDialog-Form mit leerem Namen enthalten ist.
        /// </summary>
        /// <returns>"True" wenn wenigstenseine ObjektDialog-Form mit leerem Namen enthalte ist, sonst "false".</returns>
        public bool ContainsObjektdialogeWithEmptyNames()
        {
            if (listViewFenster == null)
            {
                return false;
            }

            for (var i = 0; i < listViewFenster.Items.Count; i++)
            {
                var item = listViewFenster.Items[i];
                if (dictFensterliste.ContainsKey(item.Name))
                {
                    var itemform = dictFensterliste[item.Name];
                    if (itemform is WinFormWrapper itemformWrapper)
                    {
                        if (itemformWrapper.Form is IFrmObjektDialog itemformObjektdialog)
                        {
                            if (!itemformObjektdialog.CanClose())
                            {
                                // eingabe für Name fehlt
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        public int GetOpenWindowCount()
        {
            // Counts the dictionary, so windows listed without a ListView are included.
            return dictFensterliste.Count;
        }

        public IViewModelForFensterliste GetWindowFromFensterliste(String title)
        {
            // Requires an exact title match and returns the first hit in dictionary order.
            foreach (var window in dictFensterliste.Values)
                if (window.Titel == title)
                    return window;
            return null;
        }

        public IViewModelForFensterliste GetWindowFromFensterlisteById(String id)
        {
            if (dictFensterliste.ContainsKey(id))
                return dictFensterliste[id];

            return null;
        }

        public IViewModelForFensterliste GetWindowFromFensterliste(String typeDisplayName, String name)
        {
            foreach (var window in dictFensterliste.Values)
            {
                // Both strings only need to occur somewhere in the title; the first window that
                // contains both wins.
                if (window.Titel.Contains(typeDisplayName) &&
                    window.Titel.Contains(name))
                    return window;
            }
            return null;
        }

        public IViewModelForFensterliste GetWindowFromFensterliste<T>()
        {
            // Compares the exact runtime type, so WinForms windows match only when T is
            // WinFormWrapper.
            return dictFensterliste.Values.FirstOrDefault((v) => v.GetType() == typeof(T));
        }

        private void WindowClosed(object thisform, EventArgs e)
        {
            var frm = thisform as IViewModelForFensterliste;
            if (frm == null)
            {
                return;
            }
            // Handlers are detached first, so each window is processed once. An unknown window is
            // ignored.
            frm.WindowClosed -= this.WindowClosed;
            frm.TitelChanged -= this.WindowTitelChanged;

            // Looks up the id the window was listed under, because its current id may differ after
            // a title change.
            var fensterId = GelisteteId(frm);
            if (dictFensterliste.ContainsKey(fensterId))
            {
                dictFensterliste.Remove(fensterId);
                if (listViewFenster != null)
                {
                    listViewFenster.Items.RemoveByKey(fensterId);
                }
                dictListViewItem.Remove(fensterId);
            }
        }

        private void WindowTitelChanged(object thisform, EventArgs e)
        {
            var frm = thisform as IViewModelForFensterliste;
            if (frm == null)
            {
                return;
            }

            var fensterId = GelisteteId(frm);
            if (dictListViewItem.ContainsKey(fensterId))
            {
                // Only the displayed text changes; the dictionary keys keep the id taken when the
                // window was added.
                dictListViewItem[fensterId].Text = frm.Titel;
            }
        }

        /// <summary>
        /// Fügt das Fenster in die Fensterliste ein.
        /// </summary>
        /// <param name="wnd"> Fenster </param>
        /// <returns> "True" wenn das Fenster eingefügt wurde, sonst "false". </returns>
        public bool AddWindowToFensterliste(IViewModelForFensterliste wnd)
        {
            bool added = false;

            // The id is taken once here; a window whose id is already listed is rejected and the
            // method returns false.
            var fensterId = wnd.GetFensterId();

            if (!dictFensterliste.ContainsKey(fensterId))
            {
                dictFensterliste.Add(fensterId, wnd);

                int imageIndex = 0;
                // The icon is chosen from the id text: table dialogs get image 1, and object
                // dialogs and all other windows get image 0.
                if (fensterId.Contains("FrmObjektdialog"))
                {
                    imageIndex = 0;
                }
                else if (fensterId.Contains("FrmTabelledialog"))
                {
                    imageIndex = 1;
                }

                var item = new ListViewItem(wnd.Titel, imageIndex);
                item.Tag = wnd;
                item.Name = fensterId;
                if (listViewFenster != null)
                {
                    listViewFenster.Items.Add(item);
                }
                // Stored even without a ListView, so title and removal bookkeeping stay
                // consistent.
                dictListViewItem[fensterId] = item;

                wnd.WindowClosed += this.WindowClosed;
                wnd.TitelChanged += this.WindowTitelChanged;

                added = true;
            }

            return added;
        }

        /// <summary>
        /// The id the window was listed under: its id holds its title when it was added, which may have changed since
        /// (an object dialog's title names the object shown); a window not listed gives its current id.
        /// </summary>
        private string GelisteteId(IViewModelForFensterliste wnd)
        {
            return dictFensterliste.FirstOrDefault(eintrag => eintrag.Value == wnd).Key ?? wnd.GetFensterId();
        }

        /// <summary>
        /// Does not detach handlers. An unknown window is a no-op.
        /// </summary>
        public void RemoveFensterFromFensterliste(IViewModelForFensterliste wnd)
        {
            var fensterId = GelisteteId(wnd);

            if (listViewFenster != null)
            {
                listViewFenster.Items.RemoveByKey(fensterId);
            }
            dictFensterliste.Remove(fensterId);
            dictListViewItem.Remove(fensterId);
        }

        private void listViewFenster_Click(object? sender, EventArgs e)
        {
            // listViewFenster is not null here, because this handler is attached only when a
            // ListView exists.
            foreach (ListViewItem item in listViewFenster.SelectedItems)
            {
                if (dictFensterliste.ContainsKey(item.Name))
                {
                    var wnd = dictFensterliste[item.Name];

                    var wndForm = (wnd as WinFormWrapper)?.Form;
                    // A disposed form is unlisted and the remaining selected items are not
                    // processed.
                    if (wndForm != null && wndForm.IsDisposed)
                    {
                        RemoveFensterFromFensterliste(wnd);
                        return;
                    }

                    if (wnd.WindowState == WindowState.Minimized)
                    {
                        wnd.WindowState = WindowState.Normal;
                    }
                    wnd.Visibility = Visibility.Visible;
                    wnd.Focus();
                }
            }
        }

        private void FensterlistenDialog_Load(object? sender, EventArgs e)
        {
            // Hooked by ShowFensterlistenDialog, so a window is listed only once it has loaded.
            AddWindowToFensterliste(sender as IViewModelForFensterliste);
        }

        private void FensterlistenDialog_FormClosed(object? sender, EventArgs e)
        {
            RemoveFensterFromFensterliste(sender as IViewModelForFensterliste);
        }

        public void ShowFensterlistenDialog(Form form)
        {
            // Wraps the form so WinForms and WPF windows go through the same path.
            ShowFensterlistenDialog(new WinFormWrapper(form));
        }

        public void ShowFensterlistenDialog(IViewModelForFensterliste? vm)
        {
            if (vm == null) return;

            var fensterId = vm.GetFensterId();
            var mainForm = EditorManager.MainWindow?.getParentForm();
            // A new id gets load and close hooks before showing, so listing and unlisting follow
            // the window's own events.
            if (!dictFensterliste.ContainsKey(fensterId))
            {
                vm.WindowLoaded += FensterlistenDialog_Load;
                vm.WindowClosed += FensterlistenDialog_FormClosed;

                if (vm is WinFormWrapper winForm)
                {
                    winForm.Icon = Icon;
                    // Preference order: the injected delegate, then the main form as owner, then
                    // an unowned form.
                    if (_showModelessForm != null)
                    {
                        _showModelessForm(winForm.Form);
                    }
                    else if (mainForm != null)
                    {
                        winForm.Form.Show(mainForm);
                    }
                    else
                    {
                        winForm.Form.Show();
                    }
                }
                else
                {
                    vm.Show();
                }
            }
            else
            {
                // An id that is already listed restores and focuses the existing window; a
                // different new instance with the same id is closed without ever being listed.
                var referenceFrm = dictFensterliste[fensterId];
                if (referenceFrm.WindowState == WindowState.Minimized)
                {
                    referenceFrm.WindowState = WindowState.Normal;
                }
                referenceFrm.Visibility = Visibility.Visible;
                referenceFrm.Focus();
                if (vm != referenceFrm)
                {
                    vm.Close();
                }
            }
        }

        public void RememberTabellenFensterEinstellungen()
        {
            // Only table dialogs store their settings; other windows are skipped.
            foreach (var item in dictFensterliste.Values)
            {
                if (item is WinFormWrapper form && form.Form is IFrmTabellendialogInfo frmTabelle)
                {
                    frmTabelle.RememberTabellenfensterEinstellungen();
                }
            }
        }
    }
}
