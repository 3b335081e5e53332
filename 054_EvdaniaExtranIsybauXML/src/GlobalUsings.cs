// The ISYBAU edition the import and export files name: one enum, Evdania.Gui.Controls.IsyBauNorm (090), as 084 uses it.
global using IsyBauNorm = Evdania.Gui.Controls.IsyBauNorm;
