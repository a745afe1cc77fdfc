/// <summary>
/// Matches the OpenReadCompleted event handler shape, so WebClient can invoke it directly.
/// </summary>
public delegate void netSCriptDelegateForward(object sender, System.Net.OpenReadCompletedEventArgs e);
