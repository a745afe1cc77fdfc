/// <summary>
/// Defines a void callback taking a sender and OpenReadCompletedEventArgs, the same parameters as
/// WebClient's read-completion handler.
/// </summary>
public delegate void netSCriptDelegateForward(object sender, System.Net.OpenReadCompletedEventArgs e);
