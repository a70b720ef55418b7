// Stand-in for the Vungle video ads SDK's finished-video report.
/// <summary>
/// How a Vungle video ended.
/// </summary>
public class AdFinishedEventArgs
{
    public bool IsCompletedView { get; set; }
}
