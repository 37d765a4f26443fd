/*
 * Tests the traffic counters' snapshot and the transport-layer failure report.
 */
using System;
using Xunit;

namespace Pridevex.ZWave.Communication.Tests
{
    /// <summary>
    /// One test for each job of the library.
    /// </summary>
    public class TransportTests
    {
        /// <summary>
        /// A snapshot and its source change independently; a null source is refused.
        /// </summary>
        [Fact]
        public void SnapshotIsIndependentOfItsSource()
        {
            TransportStatistics source = new TransportStatistics();
            source.TransmittedBytes = 3;
            source.ReceivedBytes = 2;
            TransportStatistics snapshot = new TransportStatistics(source);
            source.TransmittedBytes = 9;
            source.ReceivedBytes = 8;
            Assert.Equal(3, snapshot.TransmittedBytes);
            Assert.Equal(2, snapshot.ReceivedBytes);
            snapshot.TransmittedBytes = 7;
            Assert.Equal(9, source.TransmittedBytes);
            ArgumentNullException error = Assert.Throws<ArgumentNullException>(() => new TransportStatistics(null));
            Assert.Equal("stats", error.ParamName);
        }

        /// <summary>
        /// The failure report keeps its message and inner exception.
        /// </summary>
        [Fact]
        public void FailureKeepsMessageAndCause()
        {
            InvalidOperationException cause = new InvalidOperationException("port busy");
            Action open = () => { throw new ITransportLayerException("cannot open", cause); };
            ITransportLayerException error = Assert.Throws<ITransportLayerException>(open);
            Assert.Equal("cannot open", error.Message);
            Assert.Same(cause, error.InnerException);
        }
    }
}
