/// <summary>
/// Passes the parent's attributes through, but replaces designer attributes whose designer type
/// cannot be resolved through the component's site with the standard Windows Forms control
/// designer. The site is captured once at construction as the service provider, so a component
/// without a site then has no resolver and keeps every attribute.
/// </summary>
internal sealed class SiteCustomTypeDescriptor : System.ComponentModel.CustomTypeDescriptor {
    private System.IServiceProvider serviceProvider;
    private System.ComponentModel.IComponent component;
    public override System.ComponentModel.AttributeCollection GetAttributes() {
        System.ComponentModel.AttributeCollection attributes = base.GetAttributes();
        System.Collections.Generic.List<System.Attribute> result = new System.Collections.Generic.List<System.Attribute>();
        foreach (System.Attribute attribute in attributes) {
            if (attribute is System.ComponentModel.DesignerAttribute) {
                System.ComponentModel.DesignerAttribute designer = (System.ComponentModel.DesignerAttribute)attribute;
                // Only designers declared against the IDesigner base type are checked; other
                // designer attributes pass through untouched.
                if (designer.DesignerBaseTypeName.StartsWith("System.ComponentModel.Design.IDesigner")) {
                    System.ComponentModel.Design.ITypeResolutionService typeResolver = null;
                    if (this.serviceProvider != null) {
                        typeResolver = (System.ComponentModel.Design.ITypeResolutionService)this.serviceProvider.GetService(typeof(System.ComponentModel.Design.ITypeResolutionService));
                    }

                    // Replacement needs all three: a resolver, a failed lookup, and a Control; a
                    // non-control with an unresolved designer keeps its original attribute.
                    if (typeResolver != null && typeResolver.GetType(designer.DesignerTypeName) == null && this.component is System.Windows.Forms.Control) {
                        System.ComponentModel.DesignerAttribute replacement = new System.ComponentModel.DesignerAttribute("System.Windows.Forms.Design.ControlDesigner, System.Design");
                        result.Add(replacement);
                        // Skips the shared Add below so the unresolved attribute is not kept
                        // beside its replacement.
                        continue;
                    }
                }
            }

            result.Add(attribute);
        }

        return new System.ComponentModel.AttributeCollection(result.ToArray());
    }

    internal SiteCustomTypeDescriptor(System.ComponentModel.ICustomTypeDescriptor parent, System.ComponentModel.IComponent component) : base(parent) {
        // A null component leaves both fields null, so GetAttributes returns the parent's
        // attributes unchanged.
        if (component != null) {
            this.component = component;
            this.serviceProvider = component.Site;
        }
    }
}
