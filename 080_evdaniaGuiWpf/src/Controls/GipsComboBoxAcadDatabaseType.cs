namespace evdania.Gui.Wpf.Controls;

/// <summary>
/// Which host drawing database a combo box list is read from.
/// </summary>
public enum GipsComboBoxAcadDatabaseType
{
    Active,
    ProjectDatabase,
    // Names 118/119's code uses from older schemes
    Project
}
