// Stands in for the game server: listens on 127.0.0.1 (or another loopback address given after the
// port), frames messages as MMOGameSocket does
// (int32 little-endian length = 1 + payload, a flag byte, 1 = zlib, UTF-8 JSON), prints each client
// message as one JSON line on stdout, answers the heartbeat 771 with 4867, and sends every JSON line
// typed on stdin to the connected client. Connects and disconnects are reported on stderr.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public static class Program
{
    private const int CompressWhenLenBigThan = 300;
    private static readonly object sendLock = new object();
    private static TcpClient current;

    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 2234;
        Console.OutputEncoding = new UTF8Encoding(false);
        IPAddress host = args.Length > 1 ? IPAddress.Parse(args[1]) : IPAddress.Loopback;
        if (!IPAddress.IsLoopback(host))
        {
            Console.Error.WriteLine("only a loopback address is served");
            return 1;
        }
        TcpListener listener = new TcpListener(host, port);
        listener.Start();
        Console.Error.WriteLine("listening on " + host + ":" + port);
        new Thread(() => AcceptLoop(listener)) { IsBackground = true }.Start();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0)
                continue;
            try
            {
                using (JsonDocument.Parse(line))
                {
                }
            }
            catch (JsonException)
            {
                Console.Error.WriteLine("not JSON, not sent: " + line);
                continue;
            }
            if (!Send(Volatile.Read(ref current), line))
                Console.Error.WriteLine("no client connected, not sent: " + line);
        }
        return 0;
    }

    private static void AcceptLoop(TcpListener listener)
    {
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            client.NoDelay = true;
            TcpClient old = Interlocked.Exchange(ref current, client);
            if (old != null)
                old.Close();
            Console.Error.WriteLine("client connected: " + client.Client.RemoteEndPoint);
            new Thread(() => ReadLoop(client)) { IsBackground = true }.Start();
        }
    }

    private static void ReadLoop(TcpClient client)
    {
        try
        {
            NetworkStream stream = client.GetStream();
            byte[] header = new byte[4];
            while (true)
            {
                stream.ReadExactly(header, 0, 4);
                int length = BinaryPrimitives.ReadInt32LittleEndian(header);
                if (length < 1)
                    throw new InvalidDataException("bad frame length " + length);
                byte[] frame = new byte[length];
                stream.ReadExactly(frame, 0, length);
                byte[] payload = frame.AsSpan(1).ToArray();
                if (frame[0] == 1)
                    payload = Inflate(payload);
                Received(client, Encoding.UTF8.GetString(payload));
            }
        }
        catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException || e is InvalidDataException)
        {
        }
        client.Close();
        Interlocked.CompareExchange(ref current, null, client);
        Console.Error.WriteLine("client disconnected");
    }

    private static void Received(TcpClient client, string json)
    {
        Console.Out.WriteLine(json.Replace('\r', ' ').Replace('\n', ' '));
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                JsonElement root = doc.RootElement;
                if (root.ValueKind == JsonValueKind.Object && root.TryGetProperty("command", out JsonElement command)
                    && command.ValueKind == JsonValueKind.Number && command.GetInt32() == 771)
                {
                    string time = root.TryGetProperty("time", out JsonElement t) ? t.GetRawText() : "0";
                    Send(client, "{\"mid\":4867,\"time\":" + time + "}");
                }
            }
        }
        catch (JsonException)
        {
            Console.Error.WriteLine("client sent text that is not JSON");
        }
    }

    private static bool Send(TcpClient client, string json)
    {
        if (client == null)
            return false;
        byte[] payload = Encoding.UTF8.GetBytes(json);
        bool compress = payload.Length > CompressWhenLenBigThan;
        if (compress)
            payload = Deflate(payload);
        byte[] frame = new byte[5 + payload.Length];
        BinaryPrimitives.WriteInt32LittleEndian(frame, payload.Length + 1);
        frame[4] = (byte)(compress ? 1 : 0);
        payload.CopyTo(frame, 5);
        lock (sendLock)
        {
            try
            {
                client.GetStream().Write(frame, 0, frame.Length);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                return false;
            }
            // The client reads 2048 bytes at a time and cannot handle a read that ends inside a
            // frame header, so frames are spaced apart rather than sent in one burst.
            Thread.Sleep(10);
        }
        return true;
    }

    private static byte[] Deflate(byte[] data)
    {
        using (MemoryStream output = new MemoryStream())
        {
            using (ZLibStream zlib = new ZLibStream(output, CompressionLevel.Fastest))
            {
                zlib.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }
    }

    private static byte[] Inflate(byte[] data)
    {
        using (ZLibStream zlib = new ZLibStream(new MemoryStream(data), CompressionMode.Decompress))
        using (MemoryStream output = new MemoryStream())
        {
            zlib.CopyTo(output);
            return output.ToArray();
        }
    }
}
