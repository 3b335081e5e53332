using System;
using System.ComponentModel;
using System.Reflection;

/// <summary>
/// Supplies a site-aware descriptor only for types from the tree view assembly whose instance is a
/// component with a site. Every other request falls through to the parent provider unchanged.
/// </summary>
internal sealed class SiteAwareTypeDescriptionProvider : TypeDescriptionProvider
{
  internal SiteAwareTypeDescriptionProvider(TypeDescriptionProvider parent)
    : base(parent)
  {
  }

  public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
  {
    if (objectType.Assembly == typeof(C1.Win.TreeView.C1TreeView).Assembly)
    {
      var component = instance as IComponent;
      if(component != null && component.Site != null)
      {
        return new SiteComponentTypeDescriptor(base.GetTypeDescriptor(objectType, instance), component);
      }
    }

    return base.GetTypeDescriptor(objectType, instance);
  }
}

namespace C1.Win.TreeView
{
    #region ** C1TreeViewException

    /// <summary>
    /// The exception that is thrown when a <see cref="C1TreeView"/> control has some invalid expression.
    /// </summary>
    public class ExpressionException : Exception
    {
        /// <summary>
        ///  Creates a new instance of the ExpressionException class with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public ExpressionException(string message) : base(message) { }
    }

    #endregion
}
