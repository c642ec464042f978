/*
 * Checks that JsonWrapper reads PlayStream event payloads into their model classes and writes them
 * back to the same JSON text. One payload is flat; the other nests a scheduled task and a
 * CloudScript result with logs and an error. Byte-for-byte equality on the way back also checks
 * property order and how nulls are written.
 */
using PlayFab.Json;
using PlayFab.PlayStreamModels;
using Xunit;

public class PlayStreamTests
{
    [Fact]
    public void EventPayloadIsReadIntoItsModelAndWrittenBack()
    {
        var e = JsonWrapper.DeserializeObject<TitleNewsUpdatedEventData>(
            "{\"NewsId\":\"n1\",\"NewsTitle\":\"Bingo night\",\"DateCreated\":\"2026-12-01T10:00:00\",\"Status\":1}");

        Assert.Equal("Bingo night", e.NewsTitle);
        Assert.Equal(10, e.DateCreated.Hour);
        Assert.Equal(1, (int)e.Status);
        // Serializing gives back the exact input, so property order, the timestamp format and the
        // enum written as a number all survive.
        Assert.Equal("{\"NewsId\":\"n1\",\"NewsTitle\":\"Bingo night\",\"DateCreated\":\"2026-12-01T10:00:00\",\"Status\":1}", JsonWrapper.SerializeObject(e));
    }

    [Fact]
    public void NestedCloudScriptResultRoundTrips()
    {
        // The nested result includes explicit nulls, a list of logs, fractional seconds and an
        // unsigned byte count, all of which must be written back unchanged.
        string json = "{\"ScheduledTask\":{\"Name\":\"daily\",\"Id\":\"t1\"},\"FunctionName\":\"grant\",\"CloudScriptExecutionResult\":"
            + "{\"FunctionName\":\"grant\",\"Revision\":3,\"FunctionResult\":{\"gems\":5},\"Logs\":[{\"Level\":\"Info\",\"Message\":\"ok\",\"Data\":null}],"
            + "\"ExecutionTimeSeconds\":0.5,\"ProcessorTimeSeconds\":0.25,\"MemoryConsumedBytes\":4096,\"APIRequestsIssued\":1,\"HttpRequestsIssued\":0,"
            + "\"Error\":{\"Error\":\"none\",\"Message\":null,\"StackTrace\":null}}}";

        var e = JsonWrapper.DeserializeObject<TitleScheduledCloudScriptExecutedEventData>(json);

        Assert.Equal("t1", e.ScheduledTask.Id);
        // The memory count is read as an unsigned integer, hence the 4096u literal.
        Assert.Equal(4096u, e.CloudScriptExecutionResult.MemoryConsumedBytes);
        Assert.Equal("ok", e.CloudScriptExecutionResult.Logs[0].Message);
        Assert.Equal("none", e.CloudScriptExecutionResult.Error.Error);
        Assert.Equal(json, JsonWrapper.SerializeObject(e));
    }
}
