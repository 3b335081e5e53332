using System;

namespace Evdania.Gui.SourceGenerator.Annotations
{
    // The attributes of the in-house view-model generator, which is not in the tree. They only
    // mark the view models; the members the generator wrote from them are written by hand beside
    // the view models that are built (*.Members.cs).

    /// <summary>Marks a view model whose wrappers of the named entity properties the generator wrote.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class GenerateViewModelAttribute : Attribute
    {
        public GenerateViewModelAttribute(string[] propertyNames)
        {
            PropertyNames = propertyNames;
        }

        public string[] PropertyNames { get; }
    }

    /// <summary>Marks a view model whose wrappers of all properties of the entity type the generator wrote.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GenerateEntityViewModelAttribute : Attribute
    {
        public GenerateEntityViewModelAttribute(Type entityType)
        {
            EntityType = entityType;
        }

        public Type EntityType { get; }
    }

    /// <summary>Marks a view model of an object type, whose wrappers the generator wrote.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GenerateEvdaniaObjectViewModelAttribute : Attribute
    {
        public GenerateEvdaniaObjectViewModelAttribute(Type objectType)
        {
            ObjectType = objectType;
        }

        public Type ObjectType { get; }
    }

    /// <summary>Marks an edge view model whose wrappers the generator wrote.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CsbViewModelAttribute : Attribute
    {
        public CsbViewModelAttribute(Type objectType)
        {
            ObjectType = objectType;
        }

        public Type ObjectType { get; }
    }
}
