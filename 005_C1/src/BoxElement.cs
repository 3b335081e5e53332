/*
 * Holds the text of a styled content element, turning null into an empty string and telling the
 * layout when the text changes; text ending in a newline reports the Fixed position, which the
 * line layout in ContentElement treats as ending a line.
 */
using System;

// 文本字符串对象。
internal class BoxElement : ContentBase
{
    #region ** fields

    string _text = string.Empty;

    #endregion

    #region ** ctors

    /// <summary>
    /// 构造文本字符串子对象。
    /// </summary>
    /// <param name="style">样式对象。</param>
    /// <param name="text">字符串对象。</param>
    public BoxElement(TextStyle style, string text = null) : base(style)
    {
        this.Parent2 = text;
    }

    #endregion

    #region ** object model

    /// <summary>
    /// 获取或设置文本字符串。
    /// </summary>
    public new string Parent2
    {
        get
        {
            return this._text;
        }

        set
        {
            if (value == null) value = string.Empty;
            // Setting the same text again does nothing; otherwise a fixed-size element only asks
            // for a refresh, and any other element raises a layout change only while AllVisible is
            // true.
            if (this._text != value)
            {
                this._text = value;
                if (this.HasFixedSize) this.RequestRefresh();
                else if (this.AllVisible) this.OnLayoutChanged();
            }
        }
    }

    #endregion

    public override object GetContent()
    {
        return this._text;
    }

    public override string GetText()
    {
        return this._text ?? string.Empty;
    }

    public override PositionKind Position
    {
        get
        {
            if (!this._text.EndsWith("\n")) return PositionKind.Static;
            return PositionKind.Fixed;
        }
    }
}
