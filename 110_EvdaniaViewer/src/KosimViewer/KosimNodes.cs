using System.Drawing;
using Northwoods.Go;

namespace Evdania.Viewer.KosimViewer
{
    /// <summary>
    /// The KOSIM element nodes that DiagramNodeKosim creates by element type; no part holds their drawings. Each is shown
    /// as a box of the standard size with its name below; the ports (inflow, outflow, overflow) follow the element's
    /// kind as its name tells it.
    /// </summary>
    public abstract class KosimNodeKasten : KosimViewerNode
    {
        protected KosimNodeKasten(KosimNodeValues values, IDiagramNode diagramNode) : base(values, diagramNode) { }

        protected override void Init(PointF position)
        {
            var rect = new GoRectangle();
            rect.Size = new SizeF(_StdSize / 2, _StdSize / 2);
            rect.Center = position;
            rect.Selectable = false;
            rect.Brush = new SolidBrush(Color.White);
            _mainObjekt = rect;
            Add(rect);

            _goText = new GoText { Text = _values.Bezeichnung ?? string.Empty, Selectable = false };
            _goText.Position = new PointF(position.X - _goText.Width / 2, rect.Bottom);
            Add(_goText);
        }

        public override bool HasZulauf => true;
        public override bool HasAbfluss => true;
    }

    /// <summary>Elements where water enters the net (areas, direct dischargers): an outflow only.</summary>
    public abstract class KosimNodeQuelle : KosimNodeKasten
    {
        protected KosimNodeQuelle(KosimNodeValues values, IDiagramNode diagramNode) : base(values, diagramNode) { }
        public override bool HasZulauf => false;
    }

    /// <summary>Storage elements and structures with an overflow.</summary>
    public abstract class KosimNodeBauwerk : KosimNodeKasten
    {
        protected KosimNodeBauwerk(KosimNodeValues values, IDiagramNode diagramNode) : base(values, diagramNode) { }
        public override bool HasUeberlauf => true;
    }

    public class KosimNodeGebiet : KosimNodeQuelle { public KosimNodeGebiet(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNodeAussengebiet : KosimNodeQuelle { public KosimNodeAussengebiet(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNodeFlaeche : KosimNodeQuelle { public KosimNodeFlaeche(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNodeEinzeleinleiter : KosimNodeQuelle { public KosimNodeEinzeleinleiter(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNodeSchacht : KosimNodeKasten { public KosimNodeSchacht(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNodeKnoten : KosimNodeKasten { public KosimNodeKnoten(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }

    public class KosimNodeVerzweigung : KosimNodeKasten
    {
        public KosimNodeVerzweigung(KosimNodeValues v, IDiagramNode n) : base(v, n) { }
        public override bool HasAbfluss2 => true;
    }

    public class KosimNodeMulde : KosimNodeBauwerk { public KosimNodeMulde(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNodeRigole : KosimNodeBauwerk { public KosimNodeRigole(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNode_RWN : KosimNodeBauwerk { public KosimNode_RWN(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNode_RRB : KosimNodeBauwerk { public KosimNode_RRB(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNode_RWB : KosimNodeBauwerk { public KosimNode_RWB(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNode_RKB : KosimNodeBauwerk { public KosimNode_RKB(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNode_Klaeranlage : KosimNodeKasten { public KosimNode_Klaeranlage(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNode_DBH : KosimNodeBauwerk { public KosimNode_DBH(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNode_DBN : KosimNodeBauwerk { public KosimNode_DBN(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNode_SKUE : KosimNodeBauwerk { public KosimNode_SKUE(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNode_SKOE : KosimNodeBauwerk { public KosimNode_SKOE(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNode_RUE : KosimNodeBauwerk { public KosimNode_RUE(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNode_FBN : KosimNodeBauwerk { public KosimNode_FBN(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
    public class KosimNode_FBH : KosimNodeBauwerk { public KosimNode_FBH(KosimNodeValues v, IDiagramNode n) : base(v, n) { } }
}
