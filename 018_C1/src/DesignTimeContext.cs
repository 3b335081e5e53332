using System;
using System.ComponentModel;
using System.ComponentModel.Design;

/// <summary>
/// A class for providing ITypeDescriptorContext given an object, property, component designer.
/// </summary>
internal class DesignTimeContext : ITypeDescriptorContext
{
  private IServiceProvider _provider;
  private object _instance;
  private ComponentDesigner _designer;
  private PropertyDescriptor _descriptor;

  /// <summary>
  /// Creates a new instance of the DesignTimeContext class given an object, property descriptor 
  /// a component designer, and an services provider.
  /// </summary>
  /// <param name="instance">The instance to provide.</param>
  /// <param name="descriptor">The property decriptor to provide.</param>
  /// <param name="designer">The component designer active the property in the designer.</param>
  /// <param name="provider">A service provider implementation to provide.</param>
  public DesignTimeContext(object instance, PropertyDescriptor descriptor, ComponentDesigner designer, IServiceProvider provider)
  {
    _instance = instance;
    _descriptor = descriptor;
    _designer = designer;
    _provider = provider;
  }

  public object ContextInstance
  {
    get
    {
      // Reads through the explicit Instance, so the designer's component is returned when no
      // instance is set.
      var owner = ((ITypeDescriptorContext) this).Instance;
      return owner;
    }
    set { _instance = value; }
  }
  public IServiceProvider ServiceProvider
  {
    get { return _provider; }
    set { _provider = value; }
  }
  public ComponentDesigner Designer
  {
    get { return _designer; }
    set { _designer = value; }
  }
  public PropertyDescriptor Descriptor
  {
    get { return _descriptor; }
    set { _descriptor = value; }
  }

  object IServiceProvider.GetService(Type serviceType)
  {
    return _provider.GetService(serviceType);
  }

  IContainer ITypeDescriptorContext.Container
  {
    get
    {
      // Null only when there is no designer. A designer whose component is unsited will throw
      // here.
      return _designer?.Component.Site.Container;
    }
  }

  object ITypeDescriptorContext.Instance
  {
    get
    {
      return _instance ?? _designer?.Component;
    }
  }

  PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
  {
    get { return _descriptor; }
  }

  private IComponentChangeService ComponentChangeService
  {
    get { return ((IServiceProvider)this).GetService(typeof(IComponentChangeService)) as IComponentChangeService; }
  }

  void ITypeDescriptorContext.OnComponentChanged()
  {
    var service = ComponentChangeService;
    if (service != null)
    {
      // Reports the change without old and new values, so listeners learn only which object and
      // property changed.
      service.OnComponentChanged(this.ContextInstance, this.Descriptor, null, null);
    }
  }

  bool ITypeDescriptorContext.OnComponentChanging()
  {
    var service = ComponentChangeService;
    if (service != null)
    {
      try
      {
        service.OnComponentChanging(this.ContextInstance, this.Descriptor);
      }
      catch (CheckoutException ce)
      {
        // A cancelled checkout is reported as false so the caller can abandon the edit. Any other
        // checkout failure propagates.
        if (ce == CheckoutException.Canceled)
        {
          return false;
        }
        throw ce;
      }
    }
    return true;
  }
}
