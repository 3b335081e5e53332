/*
 * Declares a callback that receives one object value and returns nothing.
 */
namespace C1.Win.C1TrueDBGrid
{
  internal delegate void ValueHandler(object value);
}
