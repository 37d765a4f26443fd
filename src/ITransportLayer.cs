/*
 * Declares the byte-link contract and a small mutable record of its traffic counters. A caller
 * opens the link with a connection string, then reads and writes raw byte arrays, checks IsOpen,
 * and finally closes it. GetStatistics returns a TransportStatistics carrying the transmitted and
 * received totals.
 */
using System;

namespace Pridevex.ZWave.Communication
{
    /// <summary>
    /// Holds two plain int counters with public setters, so any code holding the instance can
    /// change them, and their values are not range-checked.
    /// </summary>
    public class TransportStatistics
    {
        private int transmittedBytes;
        private int receivedBytes;

        public TransportStatistics () {}

        /// <summary>
        /// Copies both counters by value, giving an independent snapshot, so later changes to
        /// either object leave the other untouched. A null source throws rather than producing
        /// zeros.
        /// </summary>
        public TransportStatistics(TransportStatistics stats)
        {
            if (stats == null)
            {
                throw new ArgumentNullException("stats");
            }
            TransmittedBytes = stats.transmittedBytes;
            ReceivedBytes = stats.receivedBytes;
        }

        public int TransmittedBytes
        {
            get { return transmittedBytes; }
            set { transmittedBytes = value; }
        }

        public int ReceivedBytes
        {
            get { return receivedBytes; }
            set { receivedBytes = value; }
        }
    }


    /// <summary>
    /// Read fills the buffer only as far as it can, so the returned count, not buffer.Length, marks
    /// where valid data ends.
    /// </summary>
    public interface ITransportLayer
    {
        /// <summary>
        /// Open a connection
        /// </summary>
        /// <exception cref="ITransportLayerException">Thrown when unable to open transport layer</exception>
        void Open(string connectionString);

        /// <summary>
        /// Close a connection
        /// </summary>
        void Close();

        /// <summary>
        /// Reads from the transport layer
        /// </summary>
        /// <exception cref="ITransportLayerException">Thrown when an error occurs when reading from the transport layer</exception>
        /// <param name="buffer">Buffer to write into. Buffer will be filled with as many bytes as possible.</param>
        /// <returns>Number of bytes actually read.</returns>
        int Read(byte[] buffer);

        /// <summary>
        /// Writes to the transport layer
        /// </summary>
        /// <exception cref="ITransportLayerException">Thrown when an error occurs when writing to the transport layer</exception>
        /// <param name="buffer">Buffer to write from</param>
        /// <returns>Number of bytes written.</returns>
        int Write(byte[] buffer);

        /// <summary>
        /// Check if the connection is opened
        /// </summary>
        /// <returns>True if connection is opened</returns>
        bool IsOpen();

        /// <summary>
        /// Return transmit and receive byte counts for the transport device
        /// </summary>
        /// <returns>Transmit and receive byte counts</returns>
        TransportStatistics GetStatistics();
    }
}
