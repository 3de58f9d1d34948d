/*
 * Tests the remote control protocol both over a live socket and by decoding raw frames. On the
 * wire, a frame is a 4-byte length followed by a body, and a length that is not positive is a
 * heartbeat, which ReadFrame counts and skips. The first test acts as a client of a
 * RemoteControlServer: it reads the camera list, sends a request and gets the reply, checks that a
 * second client is turned away, and checks that the server still disposes after the client leaves.
 * The second test builds bodies by hand and checks which request type DeviceValidator.Deserialize
 * makes of each.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using JalvaNex.RemoteControlInterface;
using Xunit;

public class RemoteControlTests
{
    // PipeConnection opens \\.\pipe\_<name>; on this machine the pipe stand-in makes it a socket in the temp folder.
    private static readonly string PipePath = Path.Combine(Path.GetTempPath(), "_-1422658879");

    [Fact]
    public void ClientGetsTheCameraListSendsARequestAndGetsTheReply()
    {
        RemoteControlServer server = new RemoteControlServer();
        IMessage received = null;
        ManualResetEvent arrived = new ManualResetEvent(false);
        // The handler stores the message and sets the event, so the test thread can wait for it
        // with a timeout.
        server.RemoteControlMessageReceived += message => { received = message; arrived.Set(); };
        server.Start();

        Socket client = Connect();
        NetworkStream stream = new NetworkStream(client);
        int heartbeats = 0;

        // On connect: the list not yet known.
        BinaryReader frame = ReadFrame(stream, ref heartbeats);
        Assert.Equal(PacketType.CameraList, (PacketType)frame.ReadUInt32());
        // The second field is the request id, which is not checked here.
        frame.ReadUInt32();
        Assert.Equal(uint.MaxValue, frame.ReadUInt32());

        InterfaceSettings camera = new InterfaceSettings();
        camera.SetIndex(7);
        camera.SetName("cam");
        server.CameraListChanged(new InterfaceSettings[] { camera });
        frame = ReadFrame(stream, ref heartbeats);
        // Skips type and request id, then reads count 1, index 7, one field that is not checked,
        // and the name.
        frame.ReadBytes(8);
        Assert.Equal(1u, frame.ReadUInt32());
        Assert.Equal(7u, frame.ReadUInt32());
        frame.ReadUInt32();
        Assert.Equal("cam", frame.ReadString());

        // A heartbeat, then a request to open camera 7.
        ControlCommand request = new ControlCommand(7);
        // Four zero bytes form a zero length, which the server must take as a heartbeat before the
        // real frame.
        stream.Write(new byte[4], 0, 4);
        WriteFrame(stream, request);
        Assert.True(arrived.WaitOne(5000));
        Assert.IsType<ControlCommand>(received);
        Assert.Equal(request.GetRequestId(), ((ControlCommand)received).GetRequestId());
        Assert.Equal(7u, ((ControlCommand)received).GetRecordId());

        server.SendMessage(new ControlPacket(request.GetRequestId(), Coordinates.CameraNotFound, 7));
        ControlPacket reply = new ControlPacket();
        reply.Deserialize(ReadFrame(stream, ref heartbeats));
        Assert.Equal(request.GetRequestId(), reply.GetRequestId());
        Assert.Equal(Coordinates.CameraNotFound, reply.GetMode());
        // The server must have sent at least one heartbeat by now, as counted while reading
        // frames.
        Assert.True(heartbeats > 0);

        // A second client is refused while the first one is there.
        using (Socket second = Connect())
            Assert.Equal(0, second.Receive(new byte[4]));

        // Once the client has gone, a reply is dropped.
        client.Close();
        // Gives the server time to notice the closed client before a reply is sent to it.
        Thread.Sleep(500);
        server.SendMessage(reply);
        // Dispose runs on its own thread, so a hang fails the five-second join instead of blocking
        // the test.
        Thread disposing = new Thread(server.Dispose);
        disposing.Start();
        Assert.True(disposing.Join(5000));
    }

    [Fact]
    public void FramesBecomeTheRequestOfTheirTypeAndOtherTypesNothing()
    {
        // The Acquisition fields are record id 7, then action 2.
        AcquisitionCommand step = (AcquisitionCommand)DeviceValidator.Deserialize(Frame(PacketType.Acquisition, 7, 2));
        Assert.Equal(7u, step.GetRecordId());
        Assert.Equal(2u, step.GetAction());

        RegisterReadRequest read = (RegisterReadRequest)DeviceValidator.Deserialize(Frame(PacketType.RegisterRead, 7, 0x100, 16));
        Assert.Equal(0x100u, read.GetAddress());
        Assert.Equal(16u, read.GetCount());

        Assert.IsType<StatusMessage>(DeviceValidator.Deserialize(Frame(PacketType.Status, 7)));
        // A Control frame is not turned into a request, and Deserialize returns null for it.
        Assert.Null(DeviceValidator.Deserialize(Frame(PacketType.Control, 7, 0)));
    }

    // Type, request id 5, then the fields.
    private static byte[] Frame(PacketType type, params uint[] fields)
    {
        MemoryStream frame = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(frame);
        writer.Write((uint)type);
        writer.Write(5u);
        foreach (uint field in fields)
            writer.Write(field);
        return frame.ToArray();
    }

    internal static Socket Connect()
    {
        // Retries a failed connect every 100 ms while the server brings up its endpoint. Failures
        // at attempts 0 to 49 are caught, and the 51st failure propagates because the filter no
        // longer matches.
        for (int attempt = 0; ; attempt++)
        {
            Socket socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
            try
            {
                socket.Connect(new UnixEndPoint(PipePath));
                return socket;
            }
            catch (SocketException) when (attempt < 50)
            {
                socket.Close();
                Thread.Sleep(100);
            }
        }
    }

    internal static BinaryReader ReadFrame(Stream stream, ref int heartbeats)
    {
        while (true)
        {
            // The length prefix uses BitConverter's machine byte order, the same order WriteFrame
            // writes it in.
            int length = BitConverter.ToInt32(ReadBytes(stream, 4), 0);
            if (length > 0)
                return new BinaryReader(new MemoryStream(ReadBytes(stream, length)));
            heartbeats++;
        }
    }

    private static byte[] ReadBytes(Stream stream, int count)
    {
        byte[] bytes = new byte[count];
        for (int done = 0; done < count; )
        {
            int read = stream.Read(bytes, done, count - done);
            // A zero read means the peer closed the stream mid-frame, and this fails the test
            // rather than looping forever.
            Assert.True(read > 0);
            done += read;
        }
        return bytes;
    }

    internal static void WriteFrame(Stream stream, IMessage message)
    {
        MemoryStream body = new MemoryStream();
        message.Serialize(new BinaryWriter(body));
        // The body's length goes first, then the body, which is the layout ReadFrame expects.
        stream.Write(BitConverter.GetBytes((int)body.Length), 0, 4);
        stream.Write(body.ToArray(), 0, (int)body.Length);
    }

    // The address of a Unix domain socket, as the client on this machine names the pipe.
    private sealed class UnixEndPoint : EndPoint
    {
        private readonly string path;

        public UnixEndPoint(string path)
        {
            this.path = path;
        }

        public override AddressFamily AddressFamily
        {
            get { return AddressFamily.Unix; }
        }

        /// <summary>
        /// Lays out a Unix socket address: two bytes for the family, which SocketAddress fills in,
        /// then the UTF-8 path and one trailing zero byte.
        /// </summary>
        public override SocketAddress Serialize()
        {
            byte[] name = Encoding.UTF8.GetBytes(path);
            SocketAddress address = new SocketAddress(AddressFamily.Unix, 2 + name.Length + 1);
            for (int i = 0; i < name.Length; i++)
                address[2 + i] = name[i];
            return address;
        }

        /// <summary>
        /// Returns an endpoint for this instance's path; the given address is not read.
        /// </summary>
        public override EndPoint Create(SocketAddress address)
        {
            return new UnixEndPoint(path);
        }
    }
}
