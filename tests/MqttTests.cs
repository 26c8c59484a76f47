using System.Net;
using System.Net.Sockets;
using MQTTnet;

namespace Ixlezo.TaskScheduling.Tests;

[Collection("App")]
public class MqttTests
{
    /// <summary>
    /// The handler is attached before connecting and subscribing, so a retained message sent on
    /// subscription is caught; TrySetResult keeps only the first message.
    /// </summary>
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
        // A broker that closes every connection: the failed connect is tried once, not again and again,
        // and the next read of Instance connects anew.
        var closing = new TcpListener(IPAddress.Loopback, 0);
        closing.Start();
        var attempts = 0;
        // Accepts each connection, closes it at once and counts it.
        _ = Task.Run(async () =>
        {
            while (true)
            {
                (await closing.AcceptSocketAsync()).Dispose();
                Interlocked.Increment(ref attempts);
            }
        });
        var port = MqttClientHelper.Port;
        MqttClientHelper.Port = ((IPEndPoint)closing.LocalEndpoint).Port;
        await Assert.ThrowsAnyAsync<Exception>(() => MqttClientHelper.PublishStringAsync("tests/none", "x"));
        // The pause gives any retry time to happen, so a count of one shows the connect was not
        // repeated.
        await Task.Delay(500);
        Assert.Equal(1, attempts);
        // Port is static, so it is restored before the real broker is used and for later tests.
        MqttClientHelper.Port = port;
        closing.Stop();

        var topic = $"tests/{Guid.NewGuid():N}";
        var (early, earlyReceived) = await Subscribe(topic);

        await MqttClientHelper.PublishStringAsync(topic, "制样完成");

        Assert.Equal("制样完成", await earlyReceived.WaitAsync(TimeSpan.FromSeconds(10)));
        var (late, lateReceived) = await Subscribe(topic);
        Assert.Equal("制样完成", await lateReceived.WaitAsync(TimeSpan.FromSeconds(10)));
        // An empty retained payload clears the topic's retained message on the broker.
        await MqttClientHelper.PublishStringAsync(topic, "");
        early.Dispose();
        late.Dispose();
    }
}
