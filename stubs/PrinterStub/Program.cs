/*
 * Stand-in for the printers on the network, which this machine lacks. It listens on UDP port 1460
 * at 127.0.0.1 and speaks the packets of IPSettingTool: each MP4200FIND is answered with one
 * MP4200FOUND reply a printer, built from that printer's current values, and an MP4200SAVE for a
 * known MAC replaces that printer's IP, mask, gateway, port and DHCP flag.
 * Usage: mono PrinterStub.exe MAC,IP,MASK,GATEWAY,PORT,on|off [...]
 *   e.g. mono PrinterStub.exe 00-11-22-33-44-55,192.168.1.50,255.255.255.0,192.168.1.1,9100,off
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace PrinterStub
{
    public static class Program
    {
        /// <summary>
        /// The 15 bytes after the length field: 4 IP, 4 mask, 4 gateway, 2 port low byte first and
        /// 1 DHCP byte, the layout of both the reply and the save request.
        /// </summary>
        const int SettingsLen = 15;

        public static void Main(string[] args)
        {
            // Printers keyed by their 6 MAC bytes written as hex; each value holds MAC + settings.
            Dictionary<string, byte[]> printers = new Dictionary<string, byte[]>();
            foreach (string arg in args)
            {
                string[] f = arg.Split(',');
                byte[] printer = new byte[6 + SettingsLen];
                string[] mac = f[0].Split('-', ':');
                for (int i = 0; i < 6; i++)
                    printer[i] = Convert.ToByte(mac[i], 16);
                IPAddress.Parse(f[1]).GetAddressBytes().CopyTo(printer, 6);
                IPAddress.Parse(f[2]).GetAddressBytes().CopyTo(printer, 10);
                IPAddress.Parse(f[3]).GetAddressBytes().CopyTo(printer, 14);
                ushort port = ushort.Parse(f[4]);
                printer[18] = (byte)(port & 0xff);
                printer[19] = (byte)(port >> 8);
                printer[20] = (byte)(f[5] == "on" ? 1 : 0);
                printers[BitConverter.ToString(printer, 0, 6)] = printer;
            }

            UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1460));
            Console.WriteLine("PrinterStub: {0} printer(s) on 127.0.0.1:1460", printers.Count);
            IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                byte[] buf = server.Receive(ref sender);
                string text = Encoding.ASCII.GetString(buf);
                int save = text.IndexOf("MP4200SAVE", StringComparison.Ordinal);
                if (text.Contains("MP4200FIND"))
                {
                    foreach (byte[] printer in printers.Values)
                    {
                        byte[] reply = new byte[11 + 8 + SettingsLen];
                        Encoding.ASCII.GetBytes("MP4200FOUND").CopyTo(reply, 0);
                        Array.Copy(printer, 0, reply, 11, 6);
                        reply[17] = SettingsLen;
                        reply[18] = 0;
                        Array.Copy(printer, 6, reply, 19, SettingsLen);
                        server.Send(reply, reply.Length, sender);
                    }
                }
                else if (save != -1 && save + 10 + 8 + SettingsLen <= buf.Length)
                {
                    byte[] printer;
                    if (printers.TryGetValue(BitConverter.ToString(buf, save + 10, 6), out printer))
                        Array.Copy(buf, save + 18, printer, 6, SettingsLen);
                }
            }
        }
    }
}
