// Stand-in for the reader's Ethernet modules, which are not to be had here. It listens on UDP port
// 65535 and answers each search datagram "X" with one reply per module.
// Use: EthernetModule.exe ADDRESS MAC,PORT,USER,DEVICE [MAC,PORT,USER,DEVICE ...]
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace EthernetModule
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Parse(args.Length > 0 ? args[0] : "127.0.0.1"), 65535));
            while (true)
            {
                IPEndPoint sender = null;
                if (Encoding.ASCII.GetString(udp.Receive(ref sender)) != "X")
                    continue;
                for (int i = 1; i < args.Length; i++)
                {
                    // "A" + MAC + "/" + 4-digit port + "*" + 7 characters + user name + "/" + device name
                    string[] module = args[i].Split(',');
                    byte[] reply = Encoding.ASCII.GetBytes("A" + module[0] + "/" + module[1].PadLeft(4, '0') + "*0000000" + module[2] + "/" + module[3]);
                    udp.Send(reply, reply.Length, sender);
                }
            }
        }
    }
}
