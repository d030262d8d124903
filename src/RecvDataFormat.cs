/*
 * One parsed discovery reply: MAC and IP as bytes and text, mask, gateway, port and DHCP flag.
 */
using System;

namespace IPSettingTool
{
    struct RecvDataFormat
    {
        public string macAddrStr;
        public byte[] macAddr;
        public Int16 dataLen;
        public string IpAddrStr;
        public byte[] IP;
        public byte[] mark;
        public byte[] gate;
        public Int16 port;
        public byte DHCPEnable;
    }
}
