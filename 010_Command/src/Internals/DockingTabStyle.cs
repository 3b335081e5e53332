// The docking tab's style model (C1.Win.Command.Docking.Style), which no file of the part declares,
// written from the tab renderer and the docking tab that read it. Without a theme the styles hold
// plain system colours; a theme (MappedSettings) overrides them by its C1DockingTab paths.
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Command.Docking.Style
{
    internal enum State { Normal, Hot, Pressed, Selected, SelectedHot, Disabled }

    internal interface IBoxStyle
    {
        Color BorderColor { get; }
        Color ForeColor { get; }
        Font Font { get; }
        Brush GetBackgroundBrush(Rectangle bounds);
    }

    internal interface IButtonStyles
    {
        IBoxStyle this[State state] { get; }
    }

    internal interface ITabStyle : IBoxStyle
    {
        Point TabMargin { get; }
        Color BorderColor2 { get; }
        Color BorderColor3 { get; }
    }

    internal interface ITabStyles
    {
        ITabStyle this[State state] { get; }
        int Spacing { get; }
        TabShape TabShape { get; }
        StringAlignment TextAlignment { get; }
    }

    internal interface ICaptionStyle : IBoxStyle
    {
        IButtonStyles Button { get; }
        Image TrailImage { get; }
    }

    internal interface ITabAreaStyle
    {
        Color BackColor { get; }
        IButtonStyles Button { get; }
        int TabsSpacing { get; }
    }

    internal class CornersStyle
    {
        public int Button, Caption, Outer, Tab, Unpinned;
    }

    internal class StateColors<T>
    {
        private readonly Color[] _colors = new Color[3];

        public Color this[CaptionState state]
        {
            get { return _colors[(int)state]; }
            set { _colors[(int)state] = value; }
        }
    }

    internal interface IDockingTabStyle
    {
        ITabStyles Tab { get; }
        ITabStyles Unpinned { get; }
        ITabAreaStyle TabArea { get; }
        CornersStyle Corners { get; }
        StateColors<CaptionState> BorderColor { get; }
        CaptionStyles Caption { get; }
        Image ListImage { get; }
        Image CloseImage { get; }
        Image PinOnImage { get; }
        Image PinOffImage { get; }
        TabSizeModeEnum SizeMode { get; }
        Size Size { get; }
        Color BackColor { get; }
    }

    /// <summary>One box: background, border and text colours and the font.</summary>
    internal class BoxStyle : ITabStyle
    {
        public Color BackColor = SystemColors.Control;
        public Color BorderColor = SystemColors.ControlDark;
        public Color ForeColor = SystemColors.ControlText;
        public Font Font;
        public Point TabMargin = new Point(4, 2);

        /// <summary>The control whose font the box uses when it has none of its own.</summary>
        internal Control Owner;
        public Color BorderColor2 = Color.Empty;
        public Color BorderColor3 = Color.Empty;

        Color IBoxStyle.BorderColor => BorderColor;
        Color IBoxStyle.ForeColor => ForeColor;
        Font IBoxStyle.Font => Font ?? Owner?.Font ?? Control.DefaultFont;
        Point ITabStyle.TabMargin => TabMargin;
        Color ITabStyle.BorderColor2 => BorderColor2;
        Color ITabStyle.BorderColor3 => BorderColor3;

        public Brush GetBackgroundBrush(Rectangle bounds) => new SolidBrush(BackColor);

        internal void Load(MappedSettings theme, string path)
        {
            BackColor = theme.GetColor(path + "\\BackColor", BackColor);
            BorderColor = theme.GetColor(path + "\\BorderColor", BorderColor);
            ForeColor = theme.GetColor(path + "\\ForeColor", ForeColor);
        }
    }

    internal class ButtonStyles : IButtonStyles
    {
        private readonly BoxStyle[] _states = new BoxStyle[6];

        public ButtonStyles(Color normal, Color hot, Color pressed)
        {
            for (int i = 0; i < _states.Length; i++)
                _states[i] = new BoxStyle { BackColor = normal, BorderColor = normal };
            _states[(int)State.Hot].BackColor = hot;
            _states[(int)State.Hot].BorderColor = SystemColors.Highlight;
            _states[(int)State.Pressed].BackColor = pressed;
            _states[(int)State.Pressed].BorderColor = SystemColors.Highlight;
            _states[(int)State.Disabled].ForeColor = SystemColors.GrayText;
        }

        public IBoxStyle this[State state] => _states[(int)state];

        internal void SetOwner(Control owner)
        {
            foreach (BoxStyle b in _states)
                b.Owner = owner;
        }

        internal void Load(MappedSettings theme, string path)
        {
            for (int i = 0; i < _states.Length; i++)
                _states[i].Load(theme, path + "\\" + (State)i);
        }
    }

    internal class TabStyles : ITabStyles
    {
        private readonly BoxStyle[] _states = new BoxStyle[6];

        public TabStyles()
        {
            for (int i = 0; i < _states.Length; i++)
                _states[i] = new BoxStyle();
            _states[(int)State.Selected].BackColor = SystemColors.Window;
            _states[(int)State.SelectedHot].BackColor = SystemColors.Window;
            _states[(int)State.Hot].BackColor = SystemColors.ControlLight;
            _states[(int)State.Disabled].ForeColor = SystemColors.GrayText;
        }

        public ITabStyle this[State state] => _states[(int)state];

        internal void SetOwner(Control owner)
        {
            foreach (BoxStyle b in _states)
                b.Owner = owner;
        }

        public int Spacing { get; set; }

        public TabShape TabShape { get; set; } = TabShape.Rectangle;

        public StringAlignment TextAlignment { get; set; } = StringAlignment.Center;

        internal void Load(MappedSettings theme, string path)
        {
            for (int i = 0; i < _states.Length; i++)
                _states[i].Load(theme, path + "\\" + (State)i);
            Spacing = theme.GetInt(path + "\\Spacing", Spacing);
        }
    }

    internal class CaptionStyle : BoxStyle, ICaptionStyle
    {
        public readonly ButtonStyles Button = new ButtonStyles(Color.Transparent, SystemColors.ControlLight, SystemColors.ControlDark);
        public Image TrailImage;

        IButtonStyles ICaptionStyle.Button => Button;
        Image ICaptionStyle.TrailImage => TrailImage;
    }

    internal class CaptionStyles
    {
        private readonly CaptionStyle[] _states = { new CaptionStyle(), new CaptionStyle(), new CaptionStyle() };

        public CaptionStyles()
        {
            _states[(int)CaptionState.Active].BackColor = SystemColors.ActiveCaption;
            _states[(int)CaptionState.Active].ForeColor = SystemColors.ActiveCaptionText;
            _states[(int)CaptionState.Inactive].BackColor = SystemColors.InactiveCaption;
            _states[(int)CaptionState.Inactive].ForeColor = SystemColors.InactiveCaptionText;
            _states[(int)CaptionState.Disabled].ForeColor = SystemColors.GrayText;
        }

        public ICaptionStyle this[CaptionState state] => _states[(int)state];

        internal void SetOwner(Control owner)
        {
            foreach (CaptionStyle c in _states)
            {
                c.Owner = owner;
                c.Button.SetOwner(owner);
            }
        }

        /// <summary>Space inside the caption around its text and buttons.</summary>
        public Padding Padding { get; set; } = new Padding(2);

        /// <summary>Space around the caption.</summary>
        public Padding Margin { get; set; } = Padding.Empty;

        internal void Load(MappedSettings theme, string path)
        {
            for (int i = 0; i < _states.Length; i++)
                _states[i].Load(theme, path + "\\" + (CaptionState)i);
            Padding = theme.GetThickness(path + "\\Padding", Padding);
            Margin = theme.GetThickness(path + "\\Margin", Margin);
        }
    }

    internal class TabAreaStyle : ITabAreaStyle
    {
        public Color BackColor { get; set; } = SystemColors.Control;
        public ButtonStyles Button { get; } = new ButtonStyles(Color.Transparent, SystemColors.ControlLight, SystemColors.ControlDark);
        public int TabsSpacing { get; set; }

        IButtonStyles ITabAreaStyle.Button => Button;
    }

    /// <summary>The style a docking tab paints with: defaults, or the values of its theme.</summary>
    internal class DockingTabStyle : IDockingTabStyle
    {
        private const string Root = "C1Command\\C1DockingTab";
        private readonly TabStyles _tab = new TabStyles();
        private readonly TabStyles _unpinned = new TabStyles();
        private readonly TabAreaStyle _tabArea = new TabAreaStyle();
        private readonly CaptionStyles _caption = new CaptionStyles();

        public DockingTabStyle(C1DockingTab owner)
        {
            _tab.SetOwner(owner);
            _unpinned.SetOwner(owner);
            _caption.SetOwner(owner);
            _tabArea.Button.SetOwner(owner);
            BorderColor[CaptionState.Active] = Color.Empty;
            BorderColor[CaptionState.Inactive] = Color.Empty;
            BorderColor[CaptionState.Disabled] = Color.Empty;
        }

        public ITabStyles Tab => _tab;
        public ITabStyles Unpinned => _unpinned;
        public ITabAreaStyle TabArea => _tabArea;
        public CornersStyle Corners { get; } = new CornersStyle();
        public StateColors<CaptionState> BorderColor { get; } = new StateColors<CaptionState>();
        public CaptionStyles Caption => _caption;
        public Image ListImage { get; private set; }
        public Image CloseImage { get; private set; }
        public Image PinOnImage { get; private set; }
        public Image PinOffImage { get; private set; }
        public TabSizeModeEnum SizeMode { get; private set; } = TabSizeModeEnum.Normal;
        public Size Size { get; private set; }
        public Color BackColor { get; private set; } = Color.Transparent;

        /// <summary>Loads the theme's values over the defaults.</summary>
        internal void m_a(MappedSettings theme)
        {
            if (theme == null)
                return;
            BackColor = theme.GetColor(Root + "\\BackColor", BackColor);
            _tab.Load(theme, Root + "\\Tabs");
            _unpinned.Load(theme, Root + "\\Unpinned");
            _caption.Load(theme, Root + "\\Caption");
            _tabArea.BackColor = theme.GetColor(Root + "\\TabArea\\BackColor", _tabArea.BackColor);
            _tabArea.TabsSpacing = theme.GetInt(Root + "\\TabArea\\TabsSpacing", _tabArea.TabsSpacing);
            _tabArea.Button.Load(theme, Root + "\\TabArea\\Button");
            Corners.Tab = theme.GetInt(Root + "\\Corners\\Tab", Corners.Tab);
            Corners.Caption = theme.GetInt(Root + "\\Corners\\Caption", Corners.Caption);
            Corners.Button = theme.GetInt(Root + "\\Corners\\Button", Corners.Button);
            Corners.Outer = theme.GetInt(Root + "\\Corners\\Outer", Corners.Outer);
            Corners.Unpinned = theme.GetInt(Root + "\\Corners\\Unpinned", Corners.Unpinned);
            for (int i = 0; i < 3; i++)
                BorderColor[(CaptionState)i] = theme.GetColor(Root + "\\BorderColor\\" + (CaptionState)i, BorderColor[(CaptionState)i]);
            ListImage = theme.GetImage(Root + "\\Images\\List");
            CloseImage = theme.GetImage(Root + "\\Images\\Close");
            PinOnImage = theme.GetImage(Root + "\\Images\\PinOn");
            PinOffImage = theme.GetImage(Root + "\\Images\\PinOff");
            SizeMode = theme.GetValue(Root + "\\SizeMode", SizeMode);
            Size = theme.GetValue(Root + "\\ItemSize", Size);
        }
    }
}
