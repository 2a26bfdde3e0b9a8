using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;

namespace MonitorManage
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern bool WritePrivateProfileString(string section, string key, string value, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder returnedString, int size, string filePath);

        /// <summary>
        /// The window's saved state. The e-book switch and its time slots are in EBookColor.ini
        /// in the same folder.
        /// </summary>
        public static string INIFilePath = @"C:\ProgramData\Comms\IxbeVan\native.ini";
        private static readonly string EBookIniFilePath = @"C:\ProgramData\Comms\IxbeVan\EBookColor.ini";

        public static int CurrentTemperature;
        public static int CurrentTemperatureSlider;
        public static int CurrentTemperatureDefault;
        public static int CurrentTemperatureSliderDefault;
        public static int EyeProtectValue;
        public static int EyeProtectDefaultValue;
        public static int IsEnableEyeProtect;
        public static int IsEnableEyeProtectDefault;
        public static int IsEnableEBook;
        public static int IsDefault;
        public static int IsIntelDefault;
        public static int IsIntelCold;
        public static int IsIntelWarm;
        public static int currentBlueProtect;
        public static int currentBlueProtectSlider;

        /// <summary>
        /// True when a saved circle position was found in the INI file.
        /// </summary>
        public static bool IsCircleLoaded;
        public static float CircleAngle;
        public static float CircleRadiusScale;
        public static float CircleR;
        public static float CircleG;
        public static float CircleB;
        public static float WAngle;
        public static float WRadiusScale;
        public static float CAngle;
        public static float CRadiusScale;

        public static float AlphaR_Intel;
        public static float AlphaG_Intel;
        public static float AlphaB_Intel;
        public static float AlphaC_Intel;
        public static float AlphaM_Intel;
        public static float AlphaY_Intel;
        public static float AlphaR_AMD;
        public static float AlphaG_AMD;
        public static float AlphaB_AMD;
        public static float AlphaC_AMD;
        public static float AlphaM_AMD;
        public static float AlphaY_AMD;

        /// <summary>
        /// Reads the saved state back before MainWindow is created. A value never saved falls back
        /// to its default: slider position 175 (temperature 133, the reset position), eye
        /// protection off, and 0 for the blue-protect value, so that InitUI starts it at 185.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            CurrentTemperatureDefault = ReadInt("DEFAULT", "CurrentTemperatureDefault", 133);
            CurrentTemperatureSliderDefault = ReadInt("DEFAULT", "CurrentTemperatureSliderDefault", 175);
            EyeProtectDefaultValue = ReadInt("DEFAULT", "EyeProtectDefaultValue", 0);
            IsEnableEyeProtectDefault = ReadInt("DEFAULT", "IsEnableEyeProtectDefault", 0);
            IsDefault = ReadInt("DEFAULT", "IsDefault", 0);

            CurrentTemperature = ReadInt("TEMPERATURE", "CurrentTemperature", CurrentTemperatureDefault);
            CurrentTemperatureSlider = ReadInt("TEMPERATURE", "CurrentTemperatureSlider", CurrentTemperatureSliderDefault);
            IsEnableEyeProtect = ReadInt("EYEPROTECT", "IsEnableEyeProtect", IsEnableEyeProtectDefault);
            EyeProtectValue = ReadInt("EYEPROTECT", "EyeProtectValue", EyeProtectDefaultValue);
            currentBlueProtect = ReadInt("BLUEPROTECT", "CurrentBlueProtect", 0);
            currentBlueProtectSlider = ReadInt("BLUEPROTECT", "CurrentBlueProtectSlider", 185);

            IsCircleLoaded = Read("CIRCLE", "Angle", "", INIFilePath).Length > 0;
            CircleAngle = ReadFloat("CIRCLE", "Angle", 0);
            CircleRadiusScale = ReadFloat("CIRCLE", "RadiusScale", 0);
            CircleR = ReadFloat("CIRCLE", "R", 1);
            CircleG = ReadFloat("CIRCLE", "G", 1);
            CircleB = ReadFloat("CIRCLE", "B", 1);
            IsIntelDefault = ReadInt("CIRCLE", "IsIntelDefault", 0);
            IsIntelCold = ReadInt("CIRCLE", "IsIntelCold", 0);
            IsIntelWarm = ReadInt("CIRCLE", "IsIntelWarm", 0);
            // Warm lies between red and yellow (30°), Cold between cyan and blue (210°).
            WAngle = ReadFloat("CIRCLE", "WAngle", (float)(Math.PI / 6));
            WRadiusScale = ReadFloat("CIRCLE", "WRadiusScale", 0.3f);
            CAngle = ReadFloat("CIRCLE", "CAngle", (float)(Math.PI * 7 / 6));
            CRadiusScale = ReadFloat("CIRCLE", "CRadiusScale", 0.3f);

            // An alpha of 1 lets the edge of the circle reach the full hue.
            AlphaR_Intel = ReadFloat("ALPHA", "AlphaR_Intel", 1);
            AlphaG_Intel = ReadFloat("ALPHA", "AlphaG_Intel", 1);
            AlphaB_Intel = ReadFloat("ALPHA", "AlphaB_Intel", 1);
            AlphaC_Intel = ReadFloat("ALPHA", "AlphaC_Intel", 1);
            AlphaM_Intel = ReadFloat("ALPHA", "AlphaM_Intel", 1);
            AlphaY_Intel = ReadFloat("ALPHA", "AlphaY_Intel", 1);
            AlphaR_AMD = ReadFloat("ALPHA", "AlphaR_AMD", 1);
            AlphaG_AMD = ReadFloat("ALPHA", "AlphaG_AMD", 1);
            AlphaB_AMD = ReadFloat("ALPHA", "AlphaB_AMD", 1);
            AlphaC_AMD = ReadFloat("ALPHA", "AlphaC_AMD", 1);
            AlphaM_AMD = ReadFloat("ALPHA", "AlphaM_AMD", 1);
            AlphaY_AMD = ReadFloat("ALPHA", "AlphaY_AMD", 1);

            int eBook;
            IsEnableEBook = int.TryParse(ReadEBookIni("EBOOKMODE", "IsEnableEBook", "0"), out eBook) ? eBook : 0;

            base.OnStartup(e);
        }

        /// <summary>
        /// Writes one key of an INI file in the Windows profile format.
        /// </summary>
        public static void Write(string section, string key, string value, string filePath)
        {
            WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// Reads one key of EBookColor.ini.
        /// </summary>
        public static string ReadEBookIni(string section, string key, string defaultValue)
        {
            return Read(section, key, defaultValue, EBookIniFilePath);
        }

        private static string Read(string section, string key, string defaultValue, string filePath)
        {
            StringBuilder value = new StringBuilder(4096);
            GetPrivateProfileString(section, key, defaultValue, value, value.Capacity, filePath);
            return value.ToString();
        }

        private static int ReadInt(string section, string key, int defaultValue)
        {
            int value;
            return int.TryParse(Read(section, key, "", INIFilePath), out value) ? value : defaultValue;
        }

        /// <summary>
        /// The values are written with float.ToString() and so are parsed in the same culture.
        /// </summary>
        private static float ReadFloat(string section, string key, float defaultValue)
        {
            float value;
            return float.TryParse(Read(section, key, "", INIFilePath), out value) ? value : defaultValue;
        }
    }
}
