namespace MainPage
{
    internal class UpdateFirmware
    {
        internal static SnxISP_SetXtalEnable SetXtalEnable;
        internal static SnxISP_SetVendorID SetVendorID;
        internal static SnxISP_SetProductID SetProductID;
        internal static SnxISP_GetLastErrorCode GetLastErrorCode;
        internal static SnxISP_GetISPProcessPos GetISPProcessPos;
        internal static SnxISP_SetChipName SetChipName;
        internal static SnxISP_LoadSN8FileData LoadSN8FileData;
        internal static SnxISP_GetSN8CheckSum GetSN8CheckSum;
        internal static SnxISP_SetPassword SetPassword;
        internal static SnxISP_LoadBuffer LoadBuffer;
        internal static SnxISP_StartISP StartISP;

        internal delegate int SnxISP_GetDevNum(int VID, int PID);
        internal delegate int SnxISP_GetISPProcessPos();
        internal delegate int SnxISP_GetLastErrorCode();
        internal delegate int SnxISP_GetSN8CheckSum();
        internal delegate bool SnxISP_LoadBuffer(byte[] file, int Length);
        internal delegate void SnxISP_LoadSN8FileData(string SN8File);
        internal delegate void SnxISP_SetChipName(string ChipName);
        internal delegate void SnxISP_SetPassword(string Password);
        internal delegate void SnxISP_SetProductID(int PID);
        internal delegate void SnxISP_SetVendorID(int VID);
        internal delegate void SnxISP_SetXtalEnable(bool Result);
        internal delegate void SnxISP_StartISP();
    }
}
