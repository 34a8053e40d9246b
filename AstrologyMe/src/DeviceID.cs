using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AstrologyMe
{
    /// <summary>
    /// Device identity for the licence check. On the handheld this is the device's unique
    /// identifier mixed with the application's own string. No handheld is here: this machine's
    /// identity (/etc/machine-id, else the machine name) stands in its place, mixed the same way
    /// with the string the callers pass. Nothing here answers registered; it only names the device.
    /// </summary>
    public static class DeviceID
    {
        /// <summary>
        /// The 20-byte identifier of this device for the given application string.
        /// </summary>
        public static byte[] GetDeviceID(string AppString)
        {
            string machine = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
            using (SHA1 sha = SHA1.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(machine + AppString));
            }
        }

        /// <summary>
        /// The short form of the identifier: its first 8 bytes as 16 upper-case hexadecimal digits.
        /// </summary>
        public static string GetDiviceIDSamallStr(byte[] DeviceId)
        {
            StringBuilder small = new StringBuilder(16);
            for (int i = 0; i < 8; i++)
            {
                small.Append(DeviceId[i].ToString("X2"));
            }
            return small.ToString();
        }
    }
}
