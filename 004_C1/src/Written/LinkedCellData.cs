// Written for this build: what a cell holds when more than a plain value sits in it (a hyperlink
// with its value, CustomProperty; a formula with its last value, CellFormula). The cell reads and
// sets the value and the link name through it.
internal interface LinkedCellData
{
    string Name { get; set; }

    object Value { get; set; }
}
