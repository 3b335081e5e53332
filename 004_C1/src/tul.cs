/// <summary>
/// Delegate for handlers that take a sender and StreamProgressEventArgs and return nothing.
/// </summary>
internal delegate void ExpressionEventHandler(object sender, StreamProgressEventArgs e);
