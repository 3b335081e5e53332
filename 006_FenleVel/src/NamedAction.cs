/*
 * Holds a display name paired with a parameterless callback; both are set by the constructor and
 * can be reassigned through the properties.
 */
using System;

internal class NamedAction
{
    private string name;
    private Action callback;

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public Action Callback
    {
        get
        {
            return callback;
        }
        set
        {
            callback = value;
        }
    }

    public NamedAction(string a, Action b)
    {
        Name = a;
        Callback = b;
    }
}
