// Example: maps a SAN LUN of an ESXi host into the virtual machine this program runs in and removes it again, through
// RDMDisk.dll's VmRdm as its COM clients call it. The host is the vSphere stand-in (stubs/Vim25Api) answering from
// RDMDiskExample.inventory.json, written with this machine's address as the virtual machine's to a folder that
// VIM25_INVENTORY_DIR names.
//   mono RDMDiskExample.exe
using System;
using System.IO;
using System.Net;
using RDMDisk;
using Vim25Api;

namespace RDMDiskExample
{
    public static class Program
    {
        public const string Host = "esx-rdm";
        public const string Lun = "600A0B800012345600000A1B2C3D4E5F";

        public static int Main(string[] args)
        {
            string folder = Path.Combine(Path.GetTempPath(), "vim25-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string local = Dns.GetHostByName(Dns.GetHostName()).AddressList[0].ToString();
            string inventory = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RDMDiskExample.inventory.json"));
            File.WriteAllText(Path.Combine(folder, Host + ".json"), inventory.Replace("\"LOCAL\"", "\"" + local + "\"").Replace("\"HOST\"", "\"" + Host + "\""));
            Environment.SetEnvironmentVariable("VIM25_INVENTORY_DIR", folder);

            Console.WriteLine("wrong password: " + new VmRdm().ConnectToESX(Host, "443", "https", "root", "wrong"));
            Console.WriteLine("unknown host: " + new VmRdm().ConnectToESX("esx-missing", "443", "https", "root", "secret"));
            IRDMDisk rdm = new VmRdm();
            Console.WriteLine("connect: " + rdm.ConnectToESX(Host, "443", "https", "root", "secret"));
            Console.WriteLine("host name: " + rdm.GetHostName(Host, "443", "https", "root", "secret"));
            Console.WriteLine("rescan: " + rdm.ReScan(Host, "443", "https", "root", "secret"));
            int created = rdm.CreateRDM(Host, "443", "https", "root", "secret", Lun);
            Console.WriteLine("create: " + created);
            Devices();
            int removed = rdm.RemoveRDM(Host, "443", "https", "root", "secret", Lun);
            Console.WriteLine("remove: " + removed);
            Devices();
            return created == 0 && removed == 0 ? 0 : 1;
        }

        // Lists the disks of the virtual machine as the host holds them now.
        private static void Devices()
        {
            VimService service = new VimService();
            service.Url = "https://" + Host + "/sdk";
            ServiceContent content = service.RetrieveServiceContent(new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" });
            service.Login(content.sessionManager, "root", "secret", null);
            ObjectContent[] vm = service.RetrieveProperties(content.propertyCollector, new[] { new PropertyFilterSpec
            {
                propSet = new[] { new PropertySpec { type = "VirtualMachine", pathSet = new[] { "config.hardware.device" } } },
                objectSet = new[] { new ObjectSpec { obj = new ManagedObjectReference { type = "VirtualMachine", Value = "5" } } }
            } });
            foreach (VirtualDevice device in (VirtualDevice[])vm[0].propSet[0].val)
                if (device is VirtualDisk)
                    Console.WriteLine("  " + device.deviceInfo.label + ": unit " + device.unitNumber + ", " + ((VirtualDeviceFileBackingInfo)device.backing).fileName
                        + (device.backing is VirtualDiskRawDiskMappingVer1BackingInfo raw ? ", maps " + raw.deviceName + " (" + raw.compatibilityMode + ")" : ""));
            service.Logout(content.sessionManager);
        }
    }
}
