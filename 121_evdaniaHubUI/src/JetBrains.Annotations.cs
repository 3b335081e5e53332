namespace evdania.Hub.UI
{
    using System;

    /// <summary>
    ///     Specifies the details of implicitly used symbol.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// The default combines Access, Assign and InstantiatedWithFixedConstructorSignature, which
        /// gives 7.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        Access = 1,
        Assign = 2,
        /// <summary>
        ///     By default class is considered to be instantiated with help of constructor
        ///     having matching signature. Use this flag if class instantiated without such constructor.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>
        ///     Specify that class can be instantiated by unknown constructor
        ///     with some reflection magic <code>Activator.CreateInstance(Type, Object[])</code>.
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }

    /// <summary>
    ///     Specify what is considered to be used implicitly.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Itself is declared after Default but has the value 1, so Default equals 1.
        /// </summary>
        Default = Itself,
        Itself = 1,
        /// <summary>
        ///     Members of entity marked with attribute are considered to be used.
        /// </summary>
        Members = 2,
        /// <summary>
        ///     Entity marked with attribute and all its members considered to be used.
        /// </summary>
        WithMembers = Itself | Members,
        /// <summary>
        /// 	Types derived from the entity are considered to be used.
        /// </summary>
        WithInheritors = 4
    }

    /// <summary>
    ///     Specifies how a method, constructor invocation, or property access
    ///     over a collection type affects the contents of the collection.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>
        ///     The method or constructor does not use or modify the contents of the collection.
        /// </summary>
        None = 0,

        /// <summary>
        ///     The method or constructor only reads the contents of the collection.
        /// </summary>
        Read = 1,

        /// <summary>
        ///     The method or constructor modifies the existing contents of the collection,
        ///     but does not add or remove elements from the collection.
        /// </summary>
        ModifyExistingContent = 2,

        /// <summary>
        ///     The method or constructor makes structural changes (i.e. adds or removes elements) to the collection.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4
    }

    /// <summary>
    ///     Specifies assertion type. If the assertion method argument satisfies the condition,
    ///     then the execution continues. Otherwise, execution is assumed to be halted.
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>
        ///     Marked parameter should be evaluated to true.
        /// </summary>
        IS_TRUE = 0,

        /// <summary>
        ///     Marked parameter should be evaluated to false.
        /// </summary>
        IS_FALSE = 1,

        /// <summary>
        ///     Marked parameter should be evaluated to null value.
        /// </summary>
        IS_NULL = 2,

        /// <summary>
        ///     Marked parameter should be evaluated to not null value.
        /// </summary>
        IS_NOT_NULL = 3,
    }

    /// <summary>
    ///     Language of injected code fragments.
    /// </summary>
    public enum InjectedLanguage
    {
        CSS = 0,
        HTML = 1,
        JAVASCRIPT = 2,
        JSON = 3,
        XML = 4,
    }
}
