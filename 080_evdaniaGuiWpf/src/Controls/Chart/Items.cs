namespace evdania.Gui.Wpf.Controls.Chart;

/// <summary>
/// A custom axis label of the measured-data chart (MessdatenViewModel.CustomLabelCollection).
/// </summary>
public class Items
{
}
