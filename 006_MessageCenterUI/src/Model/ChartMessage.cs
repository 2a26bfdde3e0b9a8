/*
 * Copies one chart reading out of its IPC struct: the chart type plus its minimum, maximum and
 * current values.
 */
namespace MessageCenterUI.Model
{
    public class ChartMessage
    {
        public ConstDefine.CHART_TYPE ChartType { get; set; }
        public float ValueMin { get; set; }
        public float ValueMax { get; set; }
        public float ValueCur { get; set; }

        /// <summary>
        /// The three values are taken as sent; nothing here orders or clamps them.
        /// </summary>
        public void CopyFromChartMessage_IPC(ConstDefine.ChartMessage_IPC message)
        {
            this.ChartType = message.ChartType;
            this.ValueMin = message.ValueMin;
            this.ValueMax = message.ValueMax;
            this.ValueCur = message.ValueCur;
        }
    }
}
