/*
 * Plays the caller's part of ITransportLayer: a loopback link that hands back what was written,
 * and a console program that sends the hex bytes given on its command line through it.
 */
using System;
using System.Collections.Generic;
using Pridevex.ZWave.Communication;

namespace Loopback
{
    /// <summary>
    /// Keeps written bytes in a queue and returns them on Read, counting the bytes that pass.
    /// </summary>
    public class LoopbackTransport : ITransportLayer
    {
        private readonly Queue<byte> pending = new Queue<byte>();
        private readonly TransportStatistics statistics = new TransportStatistics();
        private bool open;

        /// <summary>
        /// Opens the link; only "loopback" is accepted.
        /// </summary>
        public void Open(string connectionString)
        {
            if (connectionString != "loopback")
            {
                throw new ITransportLayerException("Unknown connection string: " + connectionString);
            }
            open = true;
        }

        /// <summary>
        /// Closes the link.
        /// </summary>
        public void Close()
        {
            open = false;
        }

        /// <summary>
        /// Moves as many queued bytes as fit into the buffer and returns their count.
        /// </summary>
        public int Read(byte[] buffer)
        {
            CheckOpen();
            int count = 0;
            while (count < buffer.Length && pending.Count > 0)
            {
                buffer[count] = pending.Dequeue();
                count++;
            }
            statistics.ReceivedBytes += count;
            return count;
        }

        /// <summary>
        /// Queues every byte of the buffer and returns their count.
        /// </summary>
        public int Write(byte[] buffer)
        {
            CheckOpen();
            foreach (byte value in buffer)
            {
                pending.Enqueue(value);
            }
            statistics.TransmittedBytes += buffer.Length;
            return buffer.Length;
        }

        /// <summary>
        /// Tells whether the link is open.
        /// </summary>
        public bool IsOpen()
        {
            return open;
        }

        /// <summary>
        /// Returns a snapshot of the traffic counters.
        /// </summary>
        public TransportStatistics GetStatistics()
        {
            return new TransportStatistics(statistics);
        }

        private void CheckOpen()
        {
            if (!open)
            {
                throw new ITransportLayerException("The link is not open.");
            }
        }
    }

    /// <summary>
    /// Sends the bytes given in hex through a loopback link and prints what comes back.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Takes the connection string, then the bytes in hex.
        /// </summary>
        public static int Main(string[] args)
        {
            LoopbackTransport transport = new LoopbackTransport();
            try
            {
                transport.Open(args.Length > 0 ? args[0] : "");
            }
            catch (ITransportLayerException error)
            {
                Console.Error.WriteLine(error.Message);
                return 1;
            }
            byte[] data = new byte[Math.Max(args.Length - 1, 0)];
            for (int index = 0; index < data.Length; index++)
            {
                data[index] = Convert.ToByte(args[index + 1], 16);
            }
            transport.Write(data);
            byte[] buffer = new byte[2];
            int count;
            while ((count = transport.Read(buffer)) > 0)
            {
                Console.WriteLine("read " + count + ": " + BitConverter.ToString(buffer, 0, count));
            }
            TransportStatistics statistics = transport.GetStatistics();
            Console.WriteLine("transmitted " + statistics.TransmittedBytes + ", received " + statistics.ReceivedBytes);
            transport.Close();
            Console.WriteLine("IsOpen " + transport.IsOpen());
            return 0;
        }
    }
}
