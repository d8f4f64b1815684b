using System;

internal sealed class ConfigRecord : ConfigRecordBase
{
    private int _retryCount;
    private byte[] _payload;
    private long _timestamp;
    private int _flags;

    public ConfigRecord() { }

    public int GetRetryCount() { return _retryCount; }

    public void SetRetryCount(int a)
    {
        _retryCount = a;
    }

    public byte[] GetPayload() { return _payload; }

    public void SetPayload(byte[] a)
    {
        _payload = a;
    }

    public long GetTimestamp() { return _timestamp; }

    public void SetTimestamp(long a)
    {
        _timestamp = a;
    }

    public int GetFlags()
    {
        return _flags;
    }

    public void SetFlags(int a)
    {
        _flags = a;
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

    public ArrayElementRecord()
    : base(23)
    {
    }

    public Array GetArray()
    {
        return _array;
    }

    public void SetArray(Array a)
    {
        _array = a;
    }

    public long GetIndex()
    {
        return _index;
    }

    public void SetIndex(long a)
    {
        _index = a;
    }

    public override object GetElementValue()
    {
        return _array.GetValue(_index);
    }

    public override void SetElementValue(object a)
    {
        _array.SetValue(a, _index);
    }

    public override Record MergeFrom(Record a)
    {
        this.Code(a.CodeToCopy());
        if (a.Code() == 23)
        {
            ArrayElementRecord source = (ArrayElementRecord)a;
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
        clone.SetArray(_array);
        clone.SetIndex(_index);
        clone.Extra(Extra());
        clone.Code(CodeToCopy());
        return clone;
    }

    public override bool IsEqualTo(ElementRecord a)
    {
        ArrayElementRecord other = (ArrayElementRecord)a;
        return GetIndex() == other.GetIndex() && GetArray() == other.GetArray();
    }
}

internal static class IntArrayUtils
{
    public static bool AreIntArraysEqual(int[] first, int[] second)
    {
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
