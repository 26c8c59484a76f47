/*
 * Publishes retained string messages to an MQTT broker through one shared client that Instance
 * creates on first read. The broker address and port are static fields, which the module sets from
 * configuration. As a result, the first PublishStringAsync call also builds the client, attaches
 * console logging for connect, disconnect and received messages, and connects before it publishes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using MQTTnet;


using MQTTnet.Protocol;


namespace Ixlezo.TaskScheduling
{
    public static class MqttClientHelper
    {
        internal static string Ip = "203.0.113.10";

        internal static int Port = 8084;
        private static readonly object _locker = new object();
        private static IMqttClient _instance = null;

        /// <summary>
        /// 发送字符串
        /// </summary>
        public static async Task PublishStringAsync(string topic,string cont)
        {
            
            // The retain flag makes the broker keep this payload as the last message on the topic
            // and hand it to clients that subscribe later.
            var appMsg = new MqttApplicationMessageBuilder()
                .WithTopic(topic)//发送到的主题
                .WithPayload(cont)//发送的消息
                .WithRetainFlag(true)//是否保留
                .Build();

            await MqttClientHelper.Instance.PublishAsync(appMsg, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// 对外连接对象
        /// </summary>
        public static IMqttClient Instance
        {
            get
            {
                if (Ip.Length == 0) 
                { 
                    throw new Exception("连接字符串未设置！");
                }

                // The lock is only taken while no connected client exists, so a read during the first
                // connect waits for it, and reads after it return the stored client without locking.
                if (_instance == null || !_instance.IsConnected)
                {
                    lock (_locker)
                    {
                        // Checked again inside the lock so two threads racing on the first read
                        // create only one client; a client that is not connected is released first.
                        if (_instance == null || !_instance.IsConnected)
                        {
                            var options = new MqttClientOptionsBuilder()
                                .WithTcpServer(Ip, Port) // 设置MQTT服务器地址和端口
                                .WithClientId("TaskScheduling") // 设置客户端ID
                                .Build();
                            
                            var factory = new MqttClientFactory();
                            _instance?.Dispose();
                            _instance = factory.CreateMqttClient();

                            // 设置MQTT客户端连接事件
                            _instance.ConnectedAsync += e =>
                            {
                                Console.WriteLine("Connected to MQTT Broker");
                                return Task.CompletedTask;
                            };

                            // 设置MQTT客户端断开连接事件
                            _instance.DisconnectedAsync += async e =>
                            {
                                Console.WriteLine("Disconnected from MQTT Broker");
                                 // Reconnects a dropped connection with the options captured when the client
                                 // was built, so the address, port and client ID stay the same. A failed
                                 // connect is not retried here; the next read of Instance connects anew.
                                 if (e.ClientWasConnected)
                                 {
                                     await _instance.ConnectAsync(options, CancellationToken.None);
                                 }
                            };

                            // 设置MQTT客户端消息接收事件
                            _instance.ApplicationMessageReceivedAsync += e =>
                            {
                                Console.WriteLine($"Received message: {e.ApplicationMessage.ConvertPayloadToString()}");
                                return Task.CompletedTask;
                            };




                            _instance.ConnectAsync(options, CancellationToken.None).GetAwaiter().GetResult();
                        }
                    }
                }

                return _instance;
            }
        }
    }
}
