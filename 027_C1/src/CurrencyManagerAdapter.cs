/// <summary>
/// Wraps a WinForms CurrencyManager and forwards editing, position, binding suspension and change
/// events to it, mostly through its BindingManagerBase members. The wrapped manager is fixed at
/// construction, and every call and property goes straight to it with no state of its own.
/// </summary>
internal class CurrencyManagerAdapter {
    internal CurrencyManagerAdapter(System.Windows.Forms.CurrencyManager manager) {
        this.manager = manager;
    }
    internal bool IsSameManager(System.Windows.Forms.CurrencyManager other) {
        // Compares by reference, so only the exact wrapped instance matches.
        return (object)this.manager == (object)other;
    }
    internal void AddNew2() {
        ((System.Windows.Forms.BindingManagerBase)this.manager).AddNew();
    }
    internal void CancelEdit() {
        ((System.Windows.Forms.BindingManagerBase)this.manager).CancelCurrentEdit();
    }
    internal void EndEdit() {
        ((System.Windows.Forms.BindingManagerBase)this.manager).EndCurrentEdit();
    }
    internal System.ComponentModel.PropertyDescriptorCollection GetItemProperties2() {
        return ((System.Windows.Forms.BindingManagerBase)this.manager).GetItemProperties();
    }
    internal void Refresh() {
        this.manager.Refresh();
    }
    internal void RemoveAt2(int index) {
        ((System.Windows.Forms.BindingManagerBase)this.manager).RemoveAt(index);
    }
    internal void ResumeBinding2() {
        ((System.Windows.Forms.BindingManagerBase)this.manager).ResumeBinding();
    }
    internal void SuspendBinding2() {
        ((System.Windows.Forms.BindingManagerBase)this.manager).SuspendBinding();
    }
    internal System.Windows.Forms.BindingsCollection Bindings {
        get {
            return ((System.Windows.Forms.BindingManagerBase)this.manager).Bindings;
        }
    }
    internal int Count {
        get {
            return ((System.Windows.Forms.BindingManagerBase)this.manager).Count;
        }
    }
    internal object Current {
        get {
            return ((System.Windows.Forms.BindingManagerBase)this.manager).Current;
        }
    }
    internal System.Collections.IList List {
        get {
            // List is read from CurrencyManager itself because BindingManagerBase does not expose
            // it.
            return this.manager.List;
        }
    }
    internal int Position {
        get {
            return ((System.Windows.Forms.BindingManagerBase)this.manager).Position;
        }
        set {
            // The manager's Position is assigned only when the new value differs, so setting the
            // current position leaves it untouched.
            if (((System.Windows.Forms.BindingManagerBase)this.manager).Position != value) {
                ((System.Windows.Forms.BindingManagerBase)this.manager).Position = value;
            }
        }
    }
    internal void AddPositionChangedHandler(System.EventHandler handler) {
        ((System.Windows.Forms.BindingManagerBase)this.manager).PositionChanged += handler;
    }
    internal void RemovePositionChangedHandler(System.EventHandler handler) {
        ((System.Windows.Forms.BindingManagerBase)this.manager).PositionChanged -= handler;
    }
    internal void AddItemChangedHandler(System.Windows.Forms.ItemChangedEventHandler handler) {
        // ItemChanged is declared on CurrencyManager, so this subscription does not go through the
        // BindingManagerBase cast.
        this.manager.ItemChanged += handler;
    }
    internal void RemoveItemChangedHandler(System.Windows.Forms.ItemChangedEventHandler handler) {
        this.manager.ItemChanged -= handler;
    }
    private System.Windows.Forms.CurrencyManager manager;
}
