/*
 * Exposes the native functions of SnxISP.dll as static delegate fields, so callers invoke fields
 * such as StartISP instead of the P/Invoke declarations. Before the class is first used, its
 * static constructor fills every field by reflection. It pairs each field with the extern method
 * of the same name in the private SnxISP class, using the field's declared delegate type.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace MainPage
{
    internal class UpdateFirmware
    {
        /// <summary>
        /// Each field name must exactly match a method in SnxISP, and its type must match that
        /// method's signature. Otherwise CreateDelegate throws, the class fails to initialize, and
        /// no field is usable.
        /// </summary>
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
        internal static SnxISP_GetDevNum GetDevNum;

        /// <summary>
        /// These delegate types mirror the extern signatures one to one, so a change on either side
        /// must be made on both.
        /// </summary>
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

        //== 每個欄位綁定SnxISP.dll中的同名函數
        static UpdateFirmware()
        {
            // Static plus NonPublic matches these internal static fields. The nested delegate
            // types are not fields, so they are not enumerated.
            foreach (FieldInfo field in typeof(UpdateFirmware).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                field.SetValue(null, Delegate.CreateDelegate(field.FieldType, typeof(SnxISP), field.Name));
        }

        /// <summary>
        /// Being private, these declarations are reachable from outside only through the bound
        /// delegate fields.
        /// </summary>
        private static class SnxISP
        {
            [DllImport("SnxISP.dll")] internal static extern int GetDevNum(int VID, int PID);
            [DllImport("SnxISP.dll")] internal static extern int GetISPProcessPos();
            [DllImport("SnxISP.dll")] internal static extern int GetLastErrorCode();
            [DllImport("SnxISP.dll")] internal static extern int GetSN8CheckSum();
            /// <summary>
            /// By default, bool here and in SetXtalEnable marshals as a 4-byte Win32 BOOL.
            /// </summary>
            [DllImport("SnxISP.dll")] internal static extern bool LoadBuffer(byte[] file, int Length);
            [DllImport("SnxISP.dll")] internal static extern void LoadSN8FileData(string SN8File);
            [DllImport("SnxISP.dll")] internal static extern void SetChipName(string ChipName);
            [DllImport("SnxISP.dll")] internal static extern void SetPassword(string Password);
            [DllImport("SnxISP.dll")] internal static extern void SetProductID(int PID);
            [DllImport("SnxISP.dll")] internal static extern void SetVendorID(int VID);
            [DllImport("SnxISP.dll")] internal static extern void SetXtalEnable(bool Result);
            [DllImport("SnxISP.dll")] internal static extern void StartISP();
        }
    }
}
