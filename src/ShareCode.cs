/*
 * Keeps the user-facing status and error texts, together with device identifier and firmware
 * lists, as static fields of one class, so other code reads them by name without creating an
 * instance. No logic runs here. Every field is internal, static and writable, so any code in the
 * assembly can replace a message or change array contents at run time.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace MainPage
{
    /// <summary>
    /// The class is not marked static, so it can be instantiated, but every member is static and is
    /// reached through the type name.
    /// </summary>
    class ShareCode
    {
       #region 屬性定義
        internal static string DeviceError = "DeviceError!!";
        internal static string NoDevice = "Device Can not Ready!!please wait!!";
        internal static string MutiDevice = "Muti Device!!Please remove other Device.";
        internal static string connect = "Device connect!!";

        internal static string Restoring = "Restoring。。。";
        internal static string RestoreSuccess = "Restore Success!!";

        internal static string BootLoader = "Device is into Boot Loader Mode!!";
        internal static string SelectMouse = "Selected the ZEPHYR PRO MOUSE II";
        internal static string SelectMouseII = "Selected the ZEPHYR PRO MOUSE";
        internal static string remove = "Device was removed!!";
        internal static string notsupport = "Device do not support!!";
        internal static string autoplug = "Device will auto plug,please wait!!";
        /// <summary>
        /// Replug and updatefail differ only by the trailing "!!" and space in Replug, so the two
        /// are not equal as strings.
        /// </summary>
        internal static string Replug = "更新失敗請插拔滑鼠!! ";
        internal static string needupdate = "Device need update firmware!!";
        internal static string notneedupdate = "Device not need update firmware!!";
        internal static string Updating = "韌體更新中!!";
        internal static string BasicMouse = "QUASATIA GAMING MOUSE";
        internal static string burning = "Restoring to default...";
        internal static string burnOK = "Restore sucesses!!";
        internal static string burnfail = "Restore fail,please reset to default!!";
        internal static string needreset = "Device need set to default!!";
        internal static string updatefail = "更新失敗請插拔滑鼠";
        internal static string updatesuccese = @"Firmware update success!!,please plug mouse!!";
        //===========================================
        //== VID的变长数组
        internal static string[] VIDAry = {"12cf"};
        //== PID的变长数组
        internal static string[] PIDAry = {"0007","a155","7500","0001" };
        /// <summary>
        /// SNAry holds plain integers, unlike the text arrays above it.
        /// </summary>
        internal static int[] SNAry = {1809};

        /// <summary>
        /// UpFirmwarePArr and UpFirmwareNArr have one and three entries, so nothing here pairs
        /// their elements by index.
        /// </summary>
        internal static string[] UpFirmwarePArr = { "20110804"};
        internal static string[] UpFirmwareNArr = { "SN8F22721B","SN8F2288","SN8F2255B" };

        /// <summary>
        /// Entries are positional: the 29 strings occupy indexes 0 to 28, so inserting, removing or
        /// reordering one shifts the message at every later index for any lookup by number. Index
        /// 24 holds a success message among failure messages, so only its position marks it as
        /// success.
        /// </summary>
        internal static string[] FWERRCODE = {""
                                              ,"Wrong Password Format!!"
                                              ,"Wrong Vendor ID!!"
                                              ,"Wrong Product ID!!"
                                              ,"Wrong Chip Name!!"
                                              ,"Load FW File Failed!! Please Check the File."
                                              ,"Check FW File, Not a valid FW file!!"
                                              ,"Can't Find USB HID Device!!"
                                              ,"Check if connected device , Return User Mode Failed!!"
                                              ,"Check if connected device , FW File is not for the attached device!!"
                                              ,"Get the FW version and compare it : Protocol Handshake Error!!"
                                              ,"Firmware Version is not for this Device!!"
                                              ,"Firmware Version in FW file does not match that of USB Device!"
                                              ,"Dispatch the working function : This firmware version is not supported!!"
                                              ,"Write the password and verify if it is valid : Protocol Handshake Error!!"
                                              ,"Check Code Option, X'tal setting in code option does not match!!"
                                              ,"Set Encryption Algorithm : Protocol Handshake Error!!"
                                              ,"Set Chip Erase Result : Protocol Handshake Error!!"
                                              ,"Get Chip Erase Result : Chip Erase Failed!!"
                                              ,"Get User Code CheckSum : Blank Check Failed!!"
                                              ,"Enable Program : Program Failed!!"
                                              ,"Write Data : Program Failed!!"
                                              ,"Program Failed!!"
                                              ,"Update Code Option failed!!"
                                              ,"更新成功!!"
                                              ,"Get User Code CheckSum : Data Verify Failed!!"
                                              ,"Return User Mode : Protocol Handshake Error!!"
                                              ,"Write Data Failed!!"
                                              ,"Read Data Failed!!"};
        #endregion

    }
}
