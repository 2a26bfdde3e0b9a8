// Stand-in for the product's usage-reporting service, which is not part of this repository:
// each event is appended as one line (time, event, value) to DataReport.log in the folder of
// App.INIFilePath.
using System;
using System.IO;

namespace MonitorManage.Model
{
    /// <summary>
    /// Records the window's usage events.
    /// </summary>
    public static class DataReportHelper
    {
        public static void DataReportOnStart()
        {
            Report("OnStart", "");
        }

        public static void DataReportEyeProtect()
        {
            Report("EyeProtect", App.IsEnableEyeProtect.ToString());
        }

        public static void DataReportAMDValue()
        {
            Report("AMDValue", App.CurrentTemperatureSlider.ToString());
        }

        public static void DataReportReset()
        {
            Report("Reset", "");
        }

        public static void DataReportSetting()
        {
            Report("Setting", "");
        }

        public static void DataReportIntelDefault()
        {
            Report("IntelDefault", "");
        }

        public static void DataReportIntelWarm()
        {
            Report("IntelWarm", "");
        }

        public static void DataReportIntelCold()
        {
            Report("IntelCold", "");
        }

        public static void DataReportIntelValue()
        {
            Report("IntelValue", App.CircleAngle + ";" + App.CircleRadiusScale);
        }

        /// <summary>
        /// A report that cannot be written is dropped, so reporting never stops the window.
        /// </summary>
        private static void Report(string eventName, string value)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + eventName + "\t" + value + Environment.NewLine;
            try
            {
                File.AppendAllText(Path.Combine(Path.GetDirectoryName(App.INIFilePath), "DataReport.log"), line);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
