/*
 * Calls OperatingDB directly, passing values through the DataInfo singleton: write methods take
 * input from a DataInfo field and read methods store their result in one. The tests check the
 * bundled first-launch value and a round trip, quote stripping on a stored name, the HP lookup by
 * hour, and that a read matching no row leaves the field unchanged.
 */
using Xunit;

public class StorageTests : GameTest
{
    [Fact]
    public void FirstLaunchReadSeesTheBundledDataAndAWriteReadsBack()
    {
        OperatingDB.instance.StartSoundRead();
        Assert.Equal("1", DataInfo.instance.StartSoundRead);
        DataInfo.instance.StartSoundWrite = "0";
        OperatingDB.instance.StartSoundWrite();
        OperatingDB.instance.StartSoundRead();
        Assert.Equal("0", DataInfo.instance.StartSoundRead);
    }

    [Fact]
    public void QuotedNameIsStoredWithoutQuotes()
    {
        // Surrounding quotes and a doubled inner quote come back as O'Neil.
        DataInfo.instance.WriteUnionIDName = "'O''Neil'";
        OperatingDB.instance.ShanHaiGoName2Write();
        OperatingDB.instance.ShanHaiGoName2Read();
        Assert.Equal("O'Neil", DataInfo.instance.ReadUnionIDName);
    }

    [Fact]
    public void UpdatedRowIsListedByItsHour()
    {
        DataInfo.instance.UpdateHPDataHour = "9";
        DataInfo.instance.UpdateHPDataMinute = "30";
        DataInfo.instance.UpdateHPDataHour2 = "9";
        DataInfo.instance.UpdateHPDataMinute2 = "45";
        DataInfo.instance.UpdateHPDataTime = "15";
        DataInfo.instance.UpdateHPDataisCatch = "0";
        OperatingDB.instance.UpdateHPData("5");
        // Row 5 now has Hour 9, so the lookup for hour 9 lists only ID 5, with Minute2 45.
        OperatingDB.instance.ReadHPID("9");
        Assert.Equal(new[] { "5" }, DataInfo.instance.HPIDReads);
        Assert.Equal(new[] { "45" }, DataInfo.instance.HPMinute2Reads);
    }

    [Fact]
    public void ReadMatchingNoRowLeavesTheFieldAsItWas()
    {
        DataInfo.instance.ShanHaiGoStatus1xRead = "kept";
        OperatingDB.instance.ShanHaiGoStatu1xRead("99");
        Assert.Equal("kept", DataInfo.instance.ShanHaiGoStatus1xRead);
    }
}
