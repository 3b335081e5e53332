/*
 * Packs 128 on/off flags into two 64-bit words, x for indexes 0–63 and y for 64–127. It offers bit
 * access, a combined numeric form as decimal or string, and native serialization of both words as
 * fields 1 and 2.
 */
using System;
using System.Numerics;
using C1.TalreNex.NativeSerialization;

internal struct BitFlags128 : IC1NativeSerializable
{
    private ulong x;
    private ulong y;

    private const int ReservedFieldNumber = 1;
    private const int XField = 1;
    private const int YField = 2;

    internal bool ShouldSerialize()
    {
        return (x != 0 || y != 0);
    }

    public override string ToString()
    {
        return ((BigInteger) y * UInt64.MaxValue + x).ToString();
    }

    public void Clear()
    {
        x = 0;
        y = 0;
    }

    public bool GetBit(int index)
    {
        // Indexes 64 and up address y, shifted down by 64: index 70 reads bit 6 of y, and index 5
        // reads bit 5 of x.
        if (index >= 64)
            return (y & (1UL << (index - 64))) != 0;

        return (x & (1UL << index)) != 0;
    }

    public void SetBit(int index, bool value)
    {
        if (index >= 64)
        {
            if (value)
                y |= (1UL << (index - 64));
            else
                y &= ~(1UL << (index - 64));

            return;
        }

        if (value)
            x |= (1UL << index);
        else
            x &= ~(1UL << index);
    }

    public decimal ToDecimal()
    {
        if (y <= 0)
            return x;

        return ((decimal) y * UInt64.MaxValue) + x;
    }

    public void FromDecimal(decimal value)
    {
        if (value > UInt64.MaxValue)
        {
            // y takes the truncated quotient and x the remainder by UInt64.MaxValue, the same
            // factor ToDecimal multiplies y by.
            y = (UInt64) (value / UInt64.MaxValue);
            x = (UInt64) (value % UInt64.MaxValue);
            return;
        }

        y = 0;
        // A fraction is truncated here, and a negative value makes the conversion throw
        // OverflowException.
        x = (UInt64) value;
    }

    void IC1NativeSerializable.Serialize(NativeWriter writer)
    {
        writer.m_w(1, x, 0);
        writer.m_w(2, y, 0);
    }

    void IC1NativeSerializable.Deserialize(NativeReader reader)
    {
        while (reader.syd())
        {
            // Field numbers other than 1 and 2 match no case and leave both words as they were.
            switch (reader.p_a)
            {
                case 1:
                    x = reader.dcki();
                    break;

                case 2:
                    y = reader.dcki();
                    break;
            }
        }
    }
}
