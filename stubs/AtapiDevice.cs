// Stand-in for the hard-disk device behind Lorririx.API.Device.AtapiDevice (ATAPI IDENTIFY on
// \\.\PhysicalDrive<n>), not the device: only the members SoftDog calls. The disk serial is what
// the system exposes (/sys/block/<disk>/device/serial, nth disk in name order), else empty; the
// MAC address is the machine's own, read through System.Net.NetworkInformation.
using System;
using System.IO;
using System.Net.NetworkInformation;

namespace Lorririx.API.Device
{
    /// <summary>
    /// 硬盘信息
    /// </summary>
    public class HardDiskInfo
    {
        /// <summary>
        /// 硬盘序列号，读不到时为空
        /// </summary>
        public string SerialNumber = "";
    }

    /// <summary>
    /// 硬盘与网卡设备
    /// </summary>
    public class AtapiDevice
    {
        /// <summary>
        /// 读取第 drive 块硬盘的信息（从 0 开始）
        /// </summary>
        public static HardDiskInfo GetHddInfo(int drive)
        {
            HardDiskInfo info = new HardDiskInfo();
            if (Directory.Exists("/sys/block"))
            {
                string[] disks = Array.FindAll(Directory.GetDirectories("/sys/block"), delegate(string d) { return File.Exists(d + "/device/serial"); });
                Array.Sort(disks, StringComparer.Ordinal);
                if (drive < disks.Length)
                    info.SerialNumber = File.ReadAllText(disks[drive] + "/device/serial").Trim();
            }
            return info;
        }

        /// <summary>
        /// 取本机第一块在用网卡的 MAC 地址；没有网卡时抛出异常
        /// </summary>
        public static string GetMacAddress()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback || ni.OperationalStatus != OperationalStatus.Up)
                    continue;
                string mac = ni.GetPhysicalAddress().ToString();
                if (mac.Trim('0') != "")
                    return mac;
            }
            throw new InvalidOperationException("没有找到网卡");
        }
    }
}
