/*
 * Renders the element's text, and when the host's AutoTextTrim is set, shortens it step by step
 * with a trailing ellipsis until its measured, style-inflated size fits Width and Height. The
 * untrimmed text goes to the host through SetRealText once, on the first trim, or an empty string
 * otherwise. GetSize grows a rectangle by the size plus spacing of each visible overlapping
 * sibling.
 */
using System;
using System.Text;
using System.Drawing;
using C1.Framework;

internal class EllipsisTextElement : TextElement
{
	private TextFitHost _splitter;

	internal EllipsisTextElement(TextFitHost splitter)
	{
		_splitter = splitter;
	}

	public override void RenderContent(Graphics g, Rectangle content)
	{
		string text = Text;
		Style sty = RenderStyle;

		bool bProcessed = false;

		// Text trimming
		if(_splitter.AutoTextTrim)
		{
			StringBuilder sb = new StringBuilder(text);
			int textLength = text.Length;
			bool bTrimmedEnough = false;
			// Stops at length 1, so the result may still overflow.
			while(textLength>1 && !bTrimmedEnough)
			{
				Rectangle textRectangle = Rectangle.Empty;
				textRectangle.Size = Measure(sty, g, text, -1);
				textRectangle = sty.Inflate(textRectangle);

				bTrimmedEnough = true;
				if(textRectangle.Width > Width || textRectangle.Height > Height)
				{
					if(!bProcessed)
					{
						_splitter.SetRealText(text);
						bProcessed = true;
					}
					textLength--;
					bool bOdd = true;
					// An odd run of '&' before the ellipsis slot drops one more character, e.g.
					// "ab&cd" becomes "ab…", not "ab&…".
					for(int i=textLength-2; i>=0 && sb[i]=='&'; i--, bOdd = !bOdd);
					if(!bOdd)
						textLength--;
					// Trailing whitespace before the ellipsis is dropped too.
					while(textLength>1 && char.IsWhiteSpace(sb[textLength-2]))
						textLength--;
					sb.Length = textLength;
					sb[textLength-1] = '…';
					text = sb.ToString();
					bTrimmedEnough = false;
				}
			}
		}
		if(!bProcessed)
			_splitter.SetRealText(string.Empty);

		base.RenderContent(sty, g, text, content);
	}

	static void GetSize(Element parent, ref Rectangle r)
	{
		if(parent.Parent.Children.Count > 1)
		{
			Rectangle myBounds = parent.Bounds;
			Size spacing = parent.Parent.RenderStyle.ChildSpacing;
			foreach(Element parentChild in parent.Parent.Children)
			{
				if(parentChild != parent && parentChild.Visible)
				{
					Rectangle siblingBounds = parentChild.Bounds;
					if(siblingBounds.Width>0 && siblingBounds.Bottom>myBounds.Top && siblingBounds.Top<myBounds.Bottom)
						r.Width += siblingBounds.Width + spacing.Width;
					if(siblingBounds.Height>0 && siblingBounds.Right>myBounds.Left && siblingBounds.Left<myBounds.Right)
						r.Height += siblingBounds.Height + spacing.Height;
				}
			}
		}
	}
}
