using C1.Win.Themes.Shared;

namespace C1.Win.TreeView
{
	/// <summary>
	/// Specifies an expand button style.
	/// </summary>
	public enum ExpandButtonStyle
	{
		/// <summary>
		/// Specifies a system button style.
		/// </summary>
		System,
		/// <summary>
		/// Specifies VS2015 button style.
		/// </summary>
		VS2015,
		/// <summary>
		/// Specifies a Windows10 button style.
		/// </summary>
		Windows10,
		/// <summary>
		/// Specifies a Windows11White button style.
		/// </summary>
		Windows11White,
		/// <summary>
		/// Specifies a Windows11Black button style.
		/// </summary>
		Windows11Black,
		/// <summary>
		/// Specifies an Office365White button style.
		/// </summary>
		Office365White,
		/// <summary>
		/// Specifies an Office365Black button style.
		/// </summary>
		Office365Black,
	}

	/// <summary>
	/// Specifies whether the element uses the system check box style or a Cosmopolitan check box style.
	/// </summary>
	public enum CheckBoxStyle
	{
		/// <summary>
		/// Specifies a system style.
		/// </summary>
		System,
		/// <summary>
		/// Specifies an Office2007Black style.
		/// </summary>
		Office2007Black,
		/// <summary>
		/// Specifies an Office2007Blue style.
		/// </summary>
		Office2007Blue,
		/// <summary>
		/// Specifies an Office2007Silver style.
		/// </summary>
		Office2007Silver,
		/// <summary>
		/// Specifies an Office2010Black style.
		/// </summary>
		Office2010Black,
		/// <summary>
		/// Specifies an Office2010Blue style.
		/// </summary>
		Office2010Blue,
		/// <summary>
		/// Specifies an Office2010Silver style.
		/// </summary>
		Office2010Silver,
		/// <summary>
		/// Specifies an Office2013 style.
		/// </summary>
		Office2013,
		/// <summary>
		/// Specifies a Windows10 style.
		/// </summary>
		Windows10,
		/// <summary>
		/// Specifies an Office365White style.
		/// </summary>
		Office365White,
		/// <summary>
		/// Specifies an Office365Black style.
		/// </summary>
		Office365Black,
	}
}
