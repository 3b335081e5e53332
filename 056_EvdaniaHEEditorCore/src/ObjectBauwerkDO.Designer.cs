namespace Evdania.HE_Editor.Core
{
    partial class ObjectBauwerkDO
    {
    }
}
