namespace C1.Pdf
{
  /// <summary>
  /// Specifies the navigation action to be performed by a <see cref="PdfButton"/> object.
  /// </summary>
  public enum ButtonAction
  {
    /// <summary>
    /// Shows for ToolTip. Isn't using for actions.
    /// </summary>
    CallMenu,
    /// <summary>
    /// Opens Url.
    /// </summary>
    OpenUrl,
    /// <summary>
    /// Opens file.
    /// </summary>
    OpenFile,
    /// <summary>
    /// Goes to a specific page.
    /// </summary>
    GotoPage,
    /// <summary>
    /// Clears all form fields.
    /// </summary>
    ClearFields,
    /// <summary>
    /// Shows the selected form field.
    /// </summary>
    ShowField,
    /// <summary>
    /// Hides the selected form field.
    /// </summary>
    HideField,
  }
}
