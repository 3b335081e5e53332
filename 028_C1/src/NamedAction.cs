/*
 * A mutable pair of a display title and an Action callback; both can be replaced after
 * construction.
 */
using System;

internal class NamedAction
{
    private string _name;
    private Action _value;

    public NamedAction(string name, Action action)
    {
        Title = name;
        Callback = action;
    }

    public string Title { get => _name; set => _name = value; }

    public Action Callback { get => _value; set => _value = value; }
}
