using System.ComponentModel;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.SuperTooltip;

/// <summary>
/// Encapsulates error indicator (ErrorProvider or C1SuperErrorProvider) read/assign functionality.
/// </summary>
internal class ErrorIndicator
{
	// ErrorProvider provided by the user.
	private ErrorProvider _errorProvider;
	// C1SuperErrorProvider provided by the user.
    private ISuperErrorProvider _superErrorProvider;

	internal ErrorProvider GetErrorProvider(Control owner)
	{
		// Each read links the provider to the owner's container control. A provider that already
		// has one keeps it.
		AttachContainer(owner);
		return _errorProvider;
	}

	internal void SetErrorProvider(ErrorProvider value)
	{
		_errorProvider = value;
	}

	internal ISuperErrorProvider GetSuperErrorProvider(Control owner)
	{
		AttachContainer(owner);
		return _superErrorProvider;
	}

	internal void SetSuperErrorProvider(ISuperErrorProvider value)
	{
		_superErrorProvider = value;
	}

	/// <summary>
	/// Indicates if any error indicator has been set.
	/// </summary>
	internal bool HasProvider
	{
		get
		{
			return _errorProvider != null || _superErrorProvider != null;
		}
	}

	/// <summary>
	/// Sets specified text as a tip/balloon content for specified control.
	/// </summary>
	/// <param name="control">Commonly input control of whose tooltips/balloons are required to be set up.</param>
	/// <param name="content">The tooltips/balloons content.</param>
	internal void SetError(Control control, string content)
	{
		// ErrorProvider takes precedence. When both are set, the super error provider never
		// receives the message.
		if (_errorProvider != null)
		{
			_errorProvider.SetError(control, content);
		}
		else if (_superErrorProvider != null)
		{
			_superErrorProvider.SetError(control, content);
		}
	}

	private ContainerControl OwnerContainer
	{
		set
		{
			if (_errorProvider != null && _errorProvider.Container == null)
				_errorProvider.ContainerControl = value;
			// Only filled when empty, so a container assigned by the user is never overwritten.
			if (_superErrorProvider != null && _superErrorProvider.ContainerControl == null)
				_superErrorProvider.ContainerControl = value;
		}
	}

	private void AttachContainer(Control value)
	{
		OwnerContainer = ControlHelper.GetContainerControl(value);
	}
}
