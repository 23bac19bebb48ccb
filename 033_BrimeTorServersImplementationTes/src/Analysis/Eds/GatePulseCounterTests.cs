/*
 * Checks that the gate pulse counter counts every 16-bit word equal to ushort.MaxValue in a raw
 * byte chunk, whether those words are adjacent or separated by other values. It also checks that
 * the count builds up across calls instead of being reset. Each test packs its words into bytes
 * with a helper, passes them to CountGatePulses, then reads NumberOfGatePulses back.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Servers.Implementation.Analysis.Eds;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Analysis.Eds;

[TestFixture]
public class GatePulseCounterTests
{
    private GatePulseCounter gatePulseCounter;
    /// <summary>
    /// Equal to ushort.MaxValue, so both of its bytes are 0xFF and the packed pattern is the same
    /// in either byte order.
    /// </summary>
    private const ushort GatePulseValue = 65535;

    [SetUp]
    public void SetUp()
    {
        gatePulseCounter = new GatePulseCounter();
    }

    private static byte[] CreateDataChunk(ushort[] values)
    {
        // Two bytes per ushort; Buffer.BlockCopy copies the raw array memory, so values other than
        // GatePulseValue come out in the machine's byte order.
        var byteArray = new byte[values.Length * 2];
        Buffer.BlockCopy(values, 0, byteArray, 0, values.Length * 2);
        return byteArray;
    }

    [TestCaseSource(nameof(CountGatePulsesSource))]
    public void CountGatePulses_NumberOfGatePulsesIsCorrect(ushort[] eventValues, int expectedNumberOfGatePulses)
    {
        var eventsData = CreateDataChunk(eventValues);
        gatePulseCounter.CountGatePulses(eventsData);

        Assert.AreEqual(gatePulseCounter.NumberOfGatePulses, expectedNumberOfGatePulses);
    }

    private static IEnumerable<object> CountGatePulsesSource()
    {
        // Two pairs of GatePulseValue split by 125 must give 4, not 2, so runs are not merged into
        // single pulses.
        yield return new object[]
        {
            new ushort [] { 0, GatePulseValue, GatePulseValue, 125,   GatePulseValue, GatePulseValue },
            4
        };
        yield return new object[]
        {
            new ushort [] { 125, GatePulseValue, GatePulseValue, GatePulseValue,   0 },
            3
        };
        yield return new object[]
        {
            new ushort [] { 125, 0, 15, 14, 13 },
            0
        };
        yield return new object[]
        {
            new ushort [] { 0, GatePulseValue, GatePulseValue, GatePulseValue, GatePulseValue, GatePulseValue, GatePulseValue, GatePulseValue, GatePulseValue, 1 },
            8
        };
    }

    [Test]
    public void CountGatePulses_ValuePersistsBetweenCalls()
    {
        // SetUp creates a fresh counter, so counting the same one-word chunk three times must read
        // 1, then 2, then 3.
        var eventsData = CreateDataChunk(new [] { GatePulseValue });
        gatePulseCounter.CountGatePulses(eventsData);
        Assert.AreEqual(1, gatePulseCounter.NumberOfGatePulses);
        gatePulseCounter.CountGatePulses(eventsData);
        Assert.AreEqual(2, gatePulseCounter.NumberOfGatePulses);
        gatePulseCounter.CountGatePulses(eventsData);
        Assert.AreEqual(3, gatePulseCounter.NumberOfGatePulses);
    }
}
