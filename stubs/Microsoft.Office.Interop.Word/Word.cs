// Stand-in for Word's interop assembly (Microsoft.Office.Interop.Word), which no package registry
// serves. It declares only the members that ChildProcess calls, as interfaces and an enum shaped
// like Word's interop types, so that ChildProcess builds and runs its "Word is not running" path.
namespace Microsoft.Office.Interop.Word
{
    public interface Application
    {
        Window ActiveWindow { get; }
    }

    public interface Window
    {
        Pane ActivePane { get; }
    }

    public interface Pane
    {
        View View { get; }
    }

    public interface View
    {
        WdViewType Type { get; set; }
    }

    public enum WdViewType
    {
        wdReadingView = 7
    }
}
