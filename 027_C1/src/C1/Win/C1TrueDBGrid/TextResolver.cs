/*
 * Declares a callback that takes a text string and returns an object.
 */
namespace C1.Win.C1TrueDBGrid
{
  internal delegate object TextResolver(string text);
}
