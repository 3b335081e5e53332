namespace evdania.Control.Core.Model;

/// <summary>
///     Represents the method that handles the deletion of an element.
/// </summary>
public delegate void DeleteElementEventHandler(object sender, ElementBase element);

/// <summary>
///     Defines the interface for deleting an element.
/// </summary>
public interface IDelete
{
    /// <summary>
    ///     Deletes this instance.
    /// </summary>
    void Delete();
}
