/*
 * Holds the per-series metadata that the cursor readout looks up by series, where GetDataTable
 * reads TableName first and falls back to StringTag. The first constructor fills only the table
 * name, DatenbankManager and StringTag. The second fills the Ganglinien and element fields and
 * sets StringTag to null, so a tag built that way reaches data only through TableName.
 */
namespace Evdania.Viewer.Core
{
    internal class UcShowGraph_Tag
    {
        public DatenbankManager DatenbankManager { get; set; }
        public string TableName { get; set; }
        public string StringTag { get; set; }
        public string GanglinienTypName {  get; set; }
        public string GanglinienTypInternerName { get; set; }
        public string ElementName {  get; set; }
        public int? ElementTypNr { get; set; }
        public UcShowGraph_Tag(string tableName, DatenbankManager datenbankManager, string stringTag)
        {
            this.TableName = tableName;
            this.DatenbankManager = datenbankManager;
            this.StringTag = stringTag;
        }
        public UcShowGraph_Tag(string tableName, string ganglinienTypName, string ganglinienTypInternerName, string elementName, int? elementTypNr, DatenbankManager datenbankManager)
        {
            this.TableName = tableName;
            this.DatenbankManager = datenbankManager;
            this.StringTag = null;
            this.GanglinienTypName = ganglinienTypName;
            this.GanglinienTypInternerName= ganglinienTypInternerName;
            this.ElementName = elementName;
            this.ElementTypNr = elementTypNr;
        }
    }
}
