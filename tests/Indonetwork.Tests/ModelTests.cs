/*
 * Checks the AppSession model and the JSON binding of user data without any form. It covers a new
 * session's defaults, SetData swapping in the result and log lists, and Json.NET mapping of nested
 * images and the showroom address.
 */
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;
using Obsalin;
using Xunit;

public class ModelTests
{
    [Fact]
    public void SessionStartsWithItsDefaultsAndSetDataReplacesResultsAndLogs()
    {
        var cfg = new AppSettings();
        var session = new AppSession("c", "n", cfg);
        Assert.Equal(1, session.Page);
        Assert.Equal(10, session.TargetLimit);
        Assert.Same(cfg, session.Cfg);
        Assert.Empty(session.Targets);
        Assert.Empty(session.Results);
        var stamp = session.LastUpdate;
        var results = new List<Lead> { new Lead() };
        var logs = new List<Log> { new Log() };
        // Sleeps so the clock moves and the LastUpdate that SetData sets is strictly later.
        Thread.Sleep(5);
        session.SetData(results, logs);
        // Assert.Same shows SetData keeps the given lists themselves, not copies.
        Assert.Same(results, session.Results);
        Assert.Same(logs, session.Logs);
        Assert.True(session.LastUpdate > stamp);
    }

    [Fact]
    public void UserJsonBindsDataImagesAndShowroomAddress()
    {
        var json = @"{""data"":{""id"":7,""name"":""Toko Budi"",""has_phone"":true,
            ""images"":[{""id"":3000000000,""url"":""a.jpg"",""height"":80},{""id"":2,""external_id"":""x2""}],
            ""showroom_address"":{""pincode"":""40115"",""city"":""Bandung""}}}";
        var data = JsonConvert.DeserializeObject<IndonetworkUser>(json).data;
        Assert.Equal(7, data.id);
        Assert.Equal("Toko Budi", data.name);
        Assert.True(data.has_phone);
        // 3000000000 is above int's maximum, so the image id's type must hold larger values.
        // Pincode binds from "pincode" because Json.NET matches names regardless of case.
        Assert.Equal(3000000000, data.images[0].id);
        Assert.Equal("a.jpg", data.images[0].url);
        Assert.Equal(80, data.images[0].height);
        Assert.Equal("x2", data.images[1].external_id);
        Assert.Equal("40115", data.showroom_address.Pincode);
        Assert.Equal("Bandung", data.showroom_address.city);
    }
}
