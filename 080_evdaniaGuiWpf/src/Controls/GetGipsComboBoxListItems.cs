/*
 * Callback that supplies a combo box's string items for a list kind and a database, which defaults
 * to the project database.
 */
using System.Collections.Generic;

namespace evdania.Gui.Wpf.Controls;

public delegate List<string> GetGipsComboBoxListItems(GipsComboBoxTypeEnum comboBoxType, GipsComboBoxAcadDatabaseType dbType = GipsComboBoxAcadDatabaseType.ProjectDatabase);
