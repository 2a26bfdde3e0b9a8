using System.Management;

namespace Util.Tools
{
    public enum DISPLAY_TYPE
    {
        DISPLAY_NONE = 0,
        DISPLAY_INTEL = 1,
        DISPLAY_AMD = 2,
        DISPLAY_NVIDIA = 3,
    }

    /// <summary>
    /// Finds the vendor of the display adapter through WMI.
    /// </summary>
    public static class DisplayQuery
    {
        /// <summary>
        /// With several adapters, an integrated one (Intel, then AMD) wins over NVIDIA, since it
        /// drives the built-in panel. No known vendor gives DISPLAY_NONE.
        /// </summary>
        public static DISPLAY_TYPE GetDisplayType()
        {
            DISPLAY_TYPE type = DISPLAY_TYPE.DISPLAY_NONE;
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT AdapterCompatibility, Name FROM Win32_VideoController"))
            {
                foreach (ManagementBaseObject adapter in searcher.Get())
                {
                    string vendor = adapter["AdapterCompatibility"] + " " + adapter["Name"];
                    if (vendor.Contains("Intel"))
                    {
                        return DISPLAY_TYPE.DISPLAY_INTEL;
                    }
                    else if (vendor.Contains("AMD") || vendor.Contains("Advanced Micro Devices") || vendor.Contains("ATI Technologies"))
                    {
                        type = DISPLAY_TYPE.DISPLAY_AMD;
                    }
                    else if (vendor.Contains("NVIDIA") && type == DISPLAY_TYPE.DISPLAY_NONE)
                    {
                        type = DISPLAY_TYPE.DISPLAY_NVIDIA;
                    }
                }
            }
            return type;
        }
    }
}
