/// <summary>
/// Loads an assembly by name and creates objects from its types by reflection, caching each
/// resolved type in a dictionary keyed by the requested name. A loader built with the parameterless
/// constructor has no assembly until LoadAssembly is called, and TryLoadType throws while none is
/// loaded. CreateInstanceByName resolves the type through TryLoadType, then reads it back through
/// Resolver before activating it. Loading another assembly replaces the current one and empties the
/// type cache. Every failure from loading, type lookup or construction is rethrown as
/// AssemblyLoadingException carrying this loader and the inner exception.
/// </summary>
internal class AssemblyTypeLoader {
    public AssemblyTypeLoader() {
        this.assembly = null;
        this.types = new System.Collections.Generic.Dictionary<string, System.Type>();
    }
    public AssemblyTypeLoader(string assemblyName) {
        LoadAssembly(assemblyName);
        this.types = new System.Collections.Generic.Dictionary<string, System.Type>();
    }
    public AssemblyTypeLoader(string assemblyName, System.Reflection.Assembly targetAssembly) : this(assemblyName, targetAssembly.GetName().Name) {
    }
    public AssemblyTypeLoader(string assemblyName, string targetAssemblyName) {
        // The assembly name is the given name, a dot, then the string
        // AssemblyHelper.GetTargetDotNetVersion returns for the target name.
        LoadAssembly(assemblyName + "." + C1.Win.Util.AssemblyHelper.GetTargetDotNetVersion(targetAssemblyName));
        this.types = new System.Collections.Generic.Dictionary<string, System.Type>();
    }
    public string FullName {
        get {
            return this.assembly?.FullName;
        }
    }
    public TypeRegistry Resolver {
        get {
            // A new TypeRegistry is built over the cached types each time this is read.
            return new TypeRegistry(this.types);
        }
    }
    public bool IsLoaded {
        get {
            return this.assembly != (System.Reflection.Assembly)null;
        }
    }
    public object CreateInstance(System.Type type) {
        if (type != (System.Type)null) {
            try {
                object instance = System.Activator.CreateInstance(type);
                if (instance != null) {
                    return instance;
                }
            } catch (System.Exception e) {
                throw new C1.Reflection.AssemblyLoadingException(string.Format("Unable to create instance of type: {0}", (object)type.ToString()), this, e);
            }
        } else {
            throw new C1.Reflection.AssemblyLoadingException("Can not create instance of type null.", this);
        }
        // Reached only when Activator.CreateInstance returns null without throwing.
        return null;
    }
    public object CreateInstanceByName(string typeName, object[] args = null) {
        if (TryLoadType(typeName)) {
            // TryLoadType returns true only when the name is cached, so this lookup finds the type
            // it just resolved.
            System.Type type = Resolver[typeName];
            if (type != (System.Type)null) {
                try {
                    object instance = null;
                    // Passing args allows non-public constructors. Without args, the type's public
                    // parameterless constructor is required.
                    if (args != null) {
                        System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance;
                        instance = System.Activator.CreateInstance(type, flags, (System.Reflection.Binder)null, args, (System.Globalization.CultureInfo)null);
                    } else {
                        instance = System.Activator.CreateInstance(type);
                    }
                    if (instance != null) {
                        return instance;
                    }
                } catch (System.Exception e) {
                    throw new C1.Reflection.AssemblyLoadingException(string.Format("Unable to create instance of type: {0}", (object)typeName), this, e);
                }
            }
        }
        // Also returned when the type is not found in the assembly, rather than throwing.
        return null;
    }
    public bool LoadAssembly(string assemblyName) {
        // The previous assembly's types are cleared so names resolved against it do not survive
        // the switch.
        if (this.assembly != (System.Reflection.Assembly)null) {
            this.assembly = null;
            this.types.Clear();
        }
        try {
            this.assembly = System.Reflection.Assembly.Load(assemblyName);
        } catch (System.Exception e) {
            throw new C1.Reflection.AssemblyLoadingException(string.Format("Unable to load assembly: {0}", (object)assemblyName), this, e);
        }
        return this.assembly != (System.Reflection.Assembly)null;
    }
    public bool TryLoadType(string typeName) {
        if (this.assembly != (System.Reflection.Assembly)null) {
            if (string.IsNullOrEmpty(typeName)) {
                throw new C1.Reflection.AssemblyLoadingException("Can not create instance of type null.", this);
            }
            if (this.types.ContainsKey(typeName)) {
                return true;
            }
            System.Type type = null;
            try {
                // Assembly.GetType returns null for an unknown name, which leads to the false
                // result below.
                type = this.assembly.GetType(typeName);
            } catch (System.Exception e) {
                throw new C1.Reflection.AssemblyLoadingException(string.Format("Unable to load type: {0}", (object)typeName), this, e);
            }
            if (type != (System.Type)null) {
                this.types.Add(typeName, type);
                return true;
            }
        } else {
            throw new C1.Reflection.AssemblyLoadingException("Assembly is not loaded.", this);
        }
        return false;
    }
    private System.Reflection.Assembly assembly;
    private System.Collections.Generic.Dictionary<string, System.Type> types;
}
