/*
 * Tests ArrayElementRecord through a helper that sets its array, index and extra value. The tests
 * show that element reads and writes reach the array, that clones and merges copy every field, and
 * that merging from another code throws. They also check three flag bits and int array comparison
 * by value.
 */
using System;
using Xunit;

public class RecordTests
{
    static ArrayElementRecord Record(Array array, long index, int extra)
    {
        var record = new ArrayElementRecord();
        record.SetArray(array);
        record.SetIndex(index);
        record.Extra(extra);
        return record;
    }

    [Fact]
    public void ArrayElementRecordReadsAndWritesItsElement()
    {
        int[] array = { 10, 20, 30 };
        var record = Record(array, 1, 0);
        Assert.Equal(20, record.GetElementValue());
        record.SetElementValue(25);
        Assert.Equal(new[] { 10, 25, 30 }, array);
    }

    [Fact]
    public void CloneAndMergeCopyTheRecord()
    {
        int[] array = { 10, 20, 30 };
        // Index 2 and extra 5 let the asserts tell copied fields apart from defaults.
        var original = Record(array, 2, 5);
        var clone = (ArrayElementRecord)original.CloneRecord();
        Assert.True(clone.IsEqualTo(original));
        Assert.Equal(23, clone.Code());
        Assert.Equal(5, clone.Extra());
        // This record differs only in its index, so it does not compare equal.
        Assert.False(Record(array, 1, 5).IsEqualTo(original));

        var merged = (ArrayElementRecord)Record(new int[1], 0, 0).MergeFrom(original);
        Assert.Same(array, merged.GetArray());
        Assert.Equal(2, merged.GetIndex());
        Assert.Equal(5, merged.Extra());
    }

    [Fact]
    public void MergeFromAnotherKindOfRecordIsRefused()
    {
        var other = Record(new int[1], 0, 0);
        // Code 7 makes MergeFrom see another kind of record.
        other.Code(7);
        Assert.Throws<ArgumentOutOfRangeException>(() => Record(new int[1], 0, 0).MergeFrom(other));
    }

    [Fact]
    public void ContainerInfoReadsItsThreeFlagBits()
    {
        var info = new ContainerInfo();
        // 0x1A is binary 11010, which sets bits 2, 8 and 16, while 0x05 (binary 00101) sets none
        // of them.
        info.Flags(0x1A);
        Assert.True(info.HasBit8() && info.HasBit2() && info.HasBit16());
        info.Flags(0x05);
        Assert.False(info.HasBit8() || info.HasBit2() || info.HasBit16());
    }

    [Fact]
    public void IntArraysAreEqualOnlyWithTheSameValues()
    {
        Assert.True(IntArrayUtils.AreIntArraysEqual(new[] { 1, 2 }, new[] { 1, 2 }));
        Assert.False(IntArrayUtils.AreIntArraysEqual(new[] { 1, 2 }, new[] { 1, 3 }));
        Assert.False(IntArrayUtils.AreIntArraysEqual(new[] { 1, 2 }, new[] { 1 }));
        Assert.False(IntArrayUtils.AreIntArraysEqual(new[] { 1 }, null));
    }
}
