// The ISYBAU edition the import and export files name: one enum, Evdania.Gui.Controls.IsyBauNorm (090), as 084 uses it.
global using IsyBauNorm = Evdania.Gui.Controls.IsyBauNorm;
// The files import both System.Xml and Evdania.Basestructures.Enums: ValidationType is the message type of the validator.
global using ValidationType = Evdania.Basestructures.Enums.ValidationType;
// Logger.Log of the log (041), as the other parts import it with Evdania.IO.Logger.
global using Logger = Evdania.IO.Logger.Logger;
// Further names of this part's enums: the structure type and the location kind (edge or node) of a structure.
global using BauwerksTyp = Evdania.Extran.IsybauXML.Bauwerkstyp;
global using WirkortTyp = Evdania.Extran.IsybauXML.AnlagenTyp;
global using IsybauNorm = Evdania.Gui.Controls.IsyBauNorm;
