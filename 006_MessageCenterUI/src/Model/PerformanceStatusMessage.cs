/*
 * Copies the tools performance type out of its IPC struct, whose field is named status in lower
 * case.
 */
namespace MessageCenterUI.Model
{
    public class PerformanceStatusMessage
    {
        public ConstDefine.TOOLS_PERFORMANCE_TYPE Status { get; set; }

        public void CopyFromPerformanceStatus_IPC(ConstDefine.PerformanceStatus_IPC message)
        {
            this.Status = message.status;
        }
    }
}
