/*
 * Sends faults and an account through a DataContractSerializer write and read, then checks the
 * read copies. The fields, the error code 41 in ParameterFault's text (never set here) and nested
 * features must all come back.
 */
using System.IO;
using System.Runtime.Serialization;
using Normenex.NAS.Objects.Demographics;
using Normenex.NAS.Objects.Faults;
using Xunit;

public class FaultsTests
{
    /// <summary>
    /// Writes to memory and rewinds to the start so that ReadObject sees the whole document, then
    /// returns the new object it builds.
    /// </summary>
    static T RoundTrip<T>(T fault)
    {
        var serializer = new DataContractSerializer(typeof(T));
        using (var stream = new MemoryStream())
        {
            serializer.WriteObject(stream, fault);
            stream.Position = 0;
            return (T)serializer.ReadObject(stream);
        }
    }

    [Fact]
    public void FaultsKeepTheirValuesThroughTheSerializer()
    {
        var parameter = RoundTrip(new ParameterFault { ParameterName = "id", ErrorDescription = "empty" });
        Assert.Equal("ParameterFault details - ParameterName:id, Error code:41, Description:empty", parameter.ToString());

        var service = RoundTrip(new ServiceFault { Description = "down", ErrorCode = 7 });
        Assert.Equal("ServiceFault details - Error code:7, Description:down", service.ToString());
    }

    [Fact]
    public void AccountsKeepTheirFeaturesThroughTheSerializer()
    {
        var account = RoundTrip(new Account { id = "a1", features = new FeatureCollection { new Feature { name = "dictation", enabled = true } } });
        Assert.Equal("a1", account.id);
        Assert.Equal("dictation", account.features[0].name);
        Assert.True(account.features[0].enabled);
    }
}
