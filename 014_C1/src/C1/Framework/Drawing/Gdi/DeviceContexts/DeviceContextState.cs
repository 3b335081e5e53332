namespace C1.Framework.Drawing.Gdi.DeviceContexts
{
	/// <summary>
	/// Represents the current attributes (such as the foreground and background 
	/// colors, clipping region, pen and brush attributes, rasterop mode, 
	/// mapping mode, polygon fill modes and current path) of a device context.
	/// </summary>
	public sealed class DeviceContextState
	{
		#region Fields

		/// <summary>
		/// The identifier returned when a device-context state is saved; it is needed to restore
		/// that state.
		/// </summary>
		internal readonly int StateValue;

		#endregion Fields

		#region Ctors

		internal DeviceContextState(int id)
		{
			StateValue = id;
		}

		#endregion Ctors

	}
}
