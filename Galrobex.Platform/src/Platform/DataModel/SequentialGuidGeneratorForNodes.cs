/*
 * Builds GUIDs from the elapsed time since a fixed epoch, a per-instance node number and a
 * counter. Ids from different instances differ in the node bytes, and ids from one instance differ
 * in the counter, which Interlocked keeps distinct across concurrent calls.
 */
using Calcium;
using Calcium.InversionOfControl;
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Galrobex.Platform.DataModel;

public class SequentialGuidGeneratorForNodes : ISequentialGuidGenerator
{
    private long counter;
    private readonly ushort nodeOffset;

    private static readonly long epochTicks = new DateTime(
        year: 2024,
        month: 1,
        day: 1)
        .Ticks;

    internal ushort NodeOffset => this.nodeOffset;
    internal long Counter
    {
        get => this.counter;
        set => this.counter = value;
    }

    [InjectDependencies]
    public SequentialGuidGeneratorForNodes()
    {
        // Picks a node number from 32767 to 65534, since Next excludes its upper bound.
        nodeOffset = (ushort)Random.Shared.Next(
            minValue: 0x7FFF,
            maxValue: 0xFFFF);
    }

    public SequentialGuidGeneratorForNodes(ushort nodeId)
    {
        nodeOffset = nodeId;
    }

    public Guid NewGuid()
    {
        Span<byte> timeBytes = stackalloc byte[8];
        Span<byte> intBytes = stackalloc byte[4];
        Span<byte> bytes = stackalloc byte[16];

        if (!Guid.NewGuid().TryWriteBytes(bytes))
        {
            throw new InvalidOperationException(
                "Could not write GUID to Span.");
        }

        // Only the low 32 bits of the incremented counter are used, so a counter starting at 0
        // yields 1 on the first call.
        var ticks = DateTime.UtcNow.Ticks - epochTicks;
        var increment = (int)Interlocked.Increment(
            location: ref counter);

        MemoryMarshal.Write(
            destination: timeBytes,
            value: in ticks);

        MemoryMarshal.Write(
            destination: intBytes,
            value: in increment);

        // MemoryMarshal writes in machine byte order, so reversing on big-endian machines keeps
        // ticks and counter little-endian on every platform.
        if (!BitConverter.IsLittleEndian)
        {
            timeBytes.Reverse();
            intBytes.Reverse();
        }

        timeBytes
            .Slice(0, 8)
            .CopyTo(bytes.Slice(0, 8));

        // Bytes 8 and 9 hold the node number high byte first, bytes 10 to 13 hold the counter, and
        // bytes 14 and 15 are zero.
        bytes[8] = (byte)(nodeOffset >> 8);
        bytes[9] = (byte)(nodeOffset & 0xFF);

        intBytes
            .Slice(0, 4)
            .CopyTo(bytes.Slice(10, 4));

        bytes[14] = 0;
        bytes[15] = 0;

        return new Guid(bytes);
    }
}
