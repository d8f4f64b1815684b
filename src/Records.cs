/*
 * Defines the concrete records and two small helpers. ConfigRecord keeps four settings behind
 * getters and setters. ArrayElementRecord points at one element of an array through a long index,
 * and it reads, writes, copies and compares that position. EmptyArrayHolder keeps one shared empty
 * array for each element type, and IntArrayUtils compares int arrays by value.
 */
using System;

internal sealed class ConfigRecord : ConfigRecordBase
{
    private int _retryCount;
    private byte[] _payload;
    private long _timestamp;
    private int _flags;

    public ConfigRecord() { }

    public int GetRetryCount() { return _retryCount; }

    public void SetRetryCount(int value)
    {
        _retryCount = value;
    }

    public byte[] GetPayload() { return _payload; }

    public void SetPayload(byte[] value)
    {
        _payload = value;
    }

    public long GetTimestamp() { return _timestamp; }

    public void SetTimestamp(long value)
    {
        _timestamp = value;
    }

    public int GetFlags()
    {
        return _flags;
    }

    public void SetFlags(int value)
    {
        _flags = value;
    }
}

internal static class EmptyArrayHolder<T>
{
    public static readonly T[] EmptyArray = new T[0];
}

internal sealed class ArrayElementRecord : ElementRecord
{
    private Array _array;
    private long _index;

    /// <summary>
    /// Type code 23 marks this kind of record, and MergeFrom accepts only sources whose code is 23.
    /// </summary>
    public ArrayElementRecord()
    : base(23)
    {
    }

    public Array GetArray()
    {
        return _array;
    }

    public void SetArray(Array value)
    {
        _array = value;
    }

    public long GetIndex()
    {
        return _index;
    }

    public void SetIndex(long value)
    {
        _index = value;
    }

    public override object GetElementValue()
    {
        // Array.GetValue returns value-type elements boxed, so an int[] element comes back as a
        // boxed int.
        return _array.GetValue(_index);
    }

    public override void SetElementValue(object value)
    {
        _array.SetValue(value, _index);
    }

    public override Record MergeFrom(Record other)
    {
        // The code is copied before the check, so a refused merge has already taken the other
        // record's code when it throws.
        this.Code(other.CodeToCopy());
        if (other.Code() == 23)
        {
            ArrayElementRecord source = (ArrayElementRecord)other;
            SetArray(source.GetArray());
            SetIndex(source.GetIndex());
            Extra(source.Extra());
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    public override Record CloneRecord()
    {
        ArrayElementRecord clone = new ArrayElementRecord();
        // The clone shares the same array object, so a write through either record changes the
        // same element.
        clone.SetArray(_array);
        clone.SetIndex(_index);
        clone.Extra(Extra());
        clone.Code(CodeToCopy());
        return clone;
    }

    public override bool IsEqualTo(ElementRecord record)
    {
        ArrayElementRecord other = (ArrayElementRecord)record;
        // The arrays are compared by reference, so two records over equal but distinct arrays are
        // not equal; the cast throws for any other ElementRecord type.
        return GetIndex() == other.GetIndex() && GetArray() == other.GetArray();
    }
}

internal static class IntArrayUtils
{
    public static bool AreIntArraysEqual(int[] first, int[] second)
    {
        // Two references to the same array, including both null, count as equal before any length
        // or element check.
        if (first == second)
        {
            return true;
        }

        if ((first == null) || (second == null))
        {
            return false;
        }

        if (first.Length != second.Length)
        {
            return false;
        }

        for (int i = 0; i < first.Length; i++)
        {
            if (first[i] != second[i])
            {
                return false;
            }
        }

        return true;
    }
}
