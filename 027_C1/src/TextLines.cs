/*
 * Accumulates lines separated by carriage returns and reads them back one at a time through a
 * cursor; Value holds the line from the last ReadLine.
 */
using System.Text;

internal class TextLines
{
    private StringBuilder _text;
    private string _current;
    private int _position = -1;

    public TextLines()
    {
        _text = new StringBuilder();
    }

    public TextLines(string text)
    {
        _text = new StringBuilder(text);
    }

    public string GetText()
    {
        return _text.ToString();
    }

    public void AppendLine(string line)
    {
        if (_text.Length > 0)
            _text.Append("\r");

        if (line != null)
            _text.Append(line);
    }

    public bool ReadLine()
    {
        if (_position >= _text.Length)
        {
            _current = null;
            return false;
        }

        // The cursor rests on the last separator, or on -1 at the start. For a\rb the calls give
        // a, then b, then false with Value null, and empty text first yields one empty line.
        _position++;
        int start = _position;

        while (_position < _text.Length && _text[_position] != '\r')
            _position++;

        if (start == _position)
        {
            _current = string.Empty;
            return true;
        }

        _current = _text.ToString(start, _position - start);
        return true;
    }

    public string Value
    {
        get
        {
            return _current;
        }
    }
}
