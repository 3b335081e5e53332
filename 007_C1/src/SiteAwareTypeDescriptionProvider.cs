/// <summary>
/// Wraps the parent's descriptor in a SiteCustomTypeDescriptor only for sited IComponent instances
/// from the same assembly as the stored component type; all others get the parent's descriptor
/// unchanged.
/// </summary>
internal sealed class SiteAwareTypeDescriptionProvider : System.ComponentModel.TypeDescriptionProvider {
    private System.Type componentType;
    public override System.ComponentModel.ICustomTypeDescriptor GetTypeDescriptor(System.Type objectType, object instance) {
        return objectType.Assembly == this.componentType.Assembly && instance is System.ComponentModel.IComponent && ((System.ComponentModel.IComponent)instance).Site != null ? new SiteCustomTypeDescriptor(base.GetTypeDescriptor(objectType, instance), (System.ComponentModel.IComponent)instance) : base.GetTypeDescriptor(objectType, instance);
    }

    /// <summary>
    /// The parent provider handles everything this class does not override.
    /// </summary>
    internal SiteAwareTypeDescriptionProvider(System.Type componentType, System.ComponentModel.TypeDescriptionProvider parent) : base(parent) {
        this.componentType = componentType;
    }
}
