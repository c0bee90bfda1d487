namespace AsteroidsAutopilot
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    public static class Program
    {
        /// <summary>
        /// Started as AsteroidsAutopilot [server-address], 127.0.0.1 by default. Plays over the
        /// game server until Enter or the end of standard input.
        /// </summary>
        public static void Main(string[] args)
        {
            IPAddress server = IPAddress.Parse((args.Length > 0) ? args[0] : "127.0.0.1");
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                Player2 spieler = new Player2((uint) socket.Handle, BitConverter.ToUInt32(server.GetAddressBytes(), 0));
                Thread thread = new Thread(spieler.SpielSchleife);
                thread.Start();
                Console.ReadLine();
                spieler.StopThread = true;
                thread.Join();
            }
        }
    }
}
