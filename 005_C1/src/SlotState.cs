/// <summary>
/// Four slot states: Empty is 0, Loading is 1, Loaded is 2 and Failed is 3.
/// </summary>
internal enum SlotState
{
  Empty = 0,
  Loading = 1,
  Loaded = 2,
  Failed = 3,
}
