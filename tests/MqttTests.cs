using MQTTnet;

namespace Ixlezo.TaskScheduling.Tests;

[Collection("App")]
public class MqttTests
{
    private static async Task<(IMqttClient Client, Task<string> Received)> Subscribe(string topic)
    {
        var client = new MqttClientFactory().CreateMqttClient();
        var received = new TaskCompletionSource<string>();
        client.ApplicationMessageReceivedAsync += e =>
        {
            received.TrySetResult(e.ApplicationMessage.ConvertPayloadToString());
            return Task.CompletedTask;
        };
        await client.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer("127.0.0.1", 1883).Build());
        await client.SubscribeAsync(topic);
        return (client, received.Task);
    }

    [Fact]
    public async Task FirstPublishReachesASubscriberAndIsRetainedForLaterOnes()
    {
        var topic = $"tests/{Guid.NewGuid():N}";
        var (early, earlyReceived) = await Subscribe(topic);

        await MqttClientHelper.PublishStringAsync(topic, "制样完成");

        Assert.Equal("制样完成", await earlyReceived.WaitAsync(TimeSpan.FromSeconds(10)));
        var (late, lateReceived) = await Subscribe(topic);
        Assert.Equal("制样完成", await lateReceived.WaitAsync(TimeSpan.FromSeconds(10)));
        await MqttClientHelper.PublishStringAsync(topic, "");
        early.Dispose();
        late.Dispose();
    }
}
