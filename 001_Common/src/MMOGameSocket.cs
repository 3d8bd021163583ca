/*
 * Runs one persistent TCP client that frames outgoing messages, sends them through a locked queue,
 * and rebuilds length-prefixed packets from asynchronous reads. Socket callbacks run off the main
 * thread and touch only the two queues and some flags. Update drains up to five received packets
 * per frame, decompresses and parses them as JSON, and dispatches each one by its "mid" field
 * through EventDispatcher. A lost connection is flagged from any thread and handled in Update,
 * which clears both queues and raises OnConnectFail. Sends are refused until BeginConnectServer
 * clears IsDisconnected, which starts as true.
 */
using System;
using UnityEngine;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;

/// <summary>
/// Carries the text that UpdateConnection dispatches on disconnection. A single instance is reused,
/// so Message holds the most recent reason written.
/// </summary>
public class SocketMessage : EventArgs
{
    public string Message;
}

public class MMOGameSocket : MonoBehaviour
{
    private const int m_CompressLen = 200;
    /// <summary>
    /// Payloads longer than this many bytes are zlib-compressed before framing, so a 301-byte body
    /// is compressed and a 300-byte body is sent raw.
    /// </summary>
    private const int CompressWhenLenBigThan = 300;
    private static MMOGameSocket instance;
    /// <summary>
    /// Finds an existing component in the scene, or creates a GameObject kept across scene loads
    /// that carries one. Callers therefore always get the same object.
    /// </summary>
    public static MMOGameSocket Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<MMOGameSocket>();
                if (instance == null)
                {
                    var go = new GameObject("MMOGameSocket");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<MMOGameSocket>();
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Seeds the time fields with the current game time, so the heartbeat interval in Update is
    /// measured from startup.
    /// </summary>
    protected void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        iNow = Time.time;
        LastCommunicationTime = iNow;

        EventDispatcher.Instance.AddEventListener(4867, OnHeartBeatReturn);
    }

    //检查发送队列是否有可发送数据
    System.Action m_CheckSendQuene;

    //Socket异步接口
    private IAsyncResult _AsynConnect;
    private IAsyncResult _AsyncSend;
    private IAsyncResult _AsynRecv;

    //与服务器通信
    private Socket m_Client;

    //是否已经断开
    public bool IsDisconnected = true;
    private int m_ReceiveCount = 0;
    /// <summary>
    /// Set by the connect callback on a socket thread and cleared by Update, so OnConnect(true)
    /// runs on the main thread.
    /// </summary>
    private bool m_NotifyConnectOK = false;
    public System.Action<bool> OnConnect;
    public System.Action OnConnectFail;
    public System.Action<int> OnConnectUpdatePing;

    /// <summary>
    /// Holds a sliding window of delay samples. The running total is kept alongside it, so the
    /// average needs no re-summing.
    /// </summary>
    private Queue<float> m_DelayTimeQueue = new Queue<float>();
    private float m_AVGDelayTimeForServer = 0.0f;
    private float m_TotalDelayTimeForServer = 0.0f;
    private bool m_LogOnAccountSocket = false;

    private float iNow;
    private float LastCommunicationTime;
    private float LastSendHeartbeatTime;

    private SocketMessage m_SocketArgs = new SocketMessage();

    /// <summary>
    /// Runs once per frame on the main thread. It reports a finished connect, processes queued
    /// packets, applies any pending disconnection, then sends a heartbeat while connected.
    /// </summary>
    void Update()
    {
        if (m_NotifyConnectOK)
        {
            m_NotifyConnectOK = false;
            if (OnConnect != null)
            {
                OnConnect(true);
            }
        }

        iNow = Time.time;
        //收到消息分发消息
        for (int i = 0; i < 5; i++)
        {
            if (m_ReceiveQueue == null)
            {
                Debuger.LogError("receiveQueue 是null");
                break;
            }
            // The receive callback enqueues under this same lock, so a dequeue here never overlaps
            // an enqueue.
            lock (m_ReceiveQueue)
            {
                if (m_ReceiveQueue.Count == 0)
                    break;
                byte[] buffer = m_ReceiveQueue.Dequeue();

                if (buffer == null)
                {
                    Debuger.Log("buffer 是null");
                    break;
                }
                // Each packet begins with one flag byte, which the body copy drops; a 10-byte
                // packet yields a 9-byte body. The receiver rejects lengths below 1, so the array
                // size is never negative.
                byte[] buffer1 = new byte[buffer.Length - 1];
                bool bCompressed = false;
                using (MemoryStream_LittleEndian ms = new MemoryStream_LittleEndian(buffer))
                {
                    // A first byte of 1 marks a zlib-compressed body; any other value is treated
                    // as raw bytes.
                    bCompressed = ms.ReadByte() == 1;
                    ms.Position = 1;
                    ms.Read(buffer1, 0, buffer1.Length);
                }

                byte[] datets;
                if (bCompressed)
                {
                    datets = ZlibHelper.DeCompressBytesToBytes(buffer1);
                }
                else
                    datets = buffer1;
                var str = System.Text.Encoding.UTF8.GetString(datets);

                // The body is UTF-8 JSON, and its "mid" field chooses the handler. A missing field
                // leaves the id at 0.
                var jdata = LitJson.JsonMapper.ToObject(str);
                //当前返回的消息
                int msgid = 0;
                if (jdata.HasValue("mid"))
                    msgid = jdata.TryGet("mid", 0);

                if (msgid != 4867)
                {
                    Debuger.Log(@"json=============================" + str);
                }

                if (datets != null)
                {
                    // Id 4867 goes straight to the ping handler and skips the dispatcher. All
                    // other ids are cast to short for dispatch.
                    if (msgid == 4867)
                    {
                        OnHeartBeatReturn(msgid, datets);
                        continue;
                    }
                    EventDispatcher.Instance.Dispatch((short)msgid, datets);
                }
                else
                {
                    Debuger.Log("ZlibHelper DeCompressBytesToBytes 失败");
                    InformDisconnected();
                }
            }
        }

        // A pending disconnection ends the frame here, so no heartbeat is sent.
        if (!UpdateConnection())
            return;

        // Heartbeats go out at most once every two seconds of game time, and only while connected.
        if (iNow > LastSendHeartbeatTime + 2f && !IsDisconnected)
        {
            LastSendHeartbeatTime = Time.time;
            SendHeartbeatMessage();
        }
    }
    /// <summary>
    /// Returns seconds since local midnight with the milliseconds as a fraction; for example,
    /// 01:02:03.500 gives 3723.5.
    /// </summary>
    public float SysTime()
    {
        var dt = DateTime.Now;
        return (float)(dt.Hour * 3600 + dt.Minute * 60 + dt.Second + dt.Millisecond / 1000.0f);
    }
    /// <summary>
    /// Sends command 771 with the current game time as its parameter. The reply handler subtracts
    /// that echoed time from the time it receives the reply, which gives the ping.
    /// </summary>
    private void SendHeartbeatMessage()
    {
        if (this.IsDisconnected)
            return;
        this.LastSendHeartbeatTime = Time.time;
        using (MemoryStream_LittleEndian result = new MemoryStream_LittleEndian())
        {
            result.WriteFloat(Time.time);
            SendMessageString(LitJson.JsonMapper.ToJson(Prepare(771, LastSendHeartbeatTime), false));
        }
    }
    /// <summary>
    /// Builds the object that JsonMapper.ToJson turns into the message body, from a command id and
    /// one float value.
    /// </summary>
    public static object Prepare(Int16 commandName, float param1)
    {
        return new fe<Int16, float>(commandName, param1);
    }
    /// <summary>
    /// Removes the listener added in Start, so the dispatcher stops calling this destroyed
    /// component.
    /// </summary>
    protected void OnDestroy()
    {
        EventDispatcher.Instance.RemoveEventListener(4867, OnHeartBeatReturn);
    }
    /// <summary>
    /// Turns the echoed "time" field into milliseconds of round trip. A heartbeat sent at 10.00 s
    /// and handled at 10.08 s reports 80. If the field is absent, time stays 0 and the whole game
    /// time is reported.
    /// </summary>
    void OnHeartBeatReturn(int msgID, byte[] buffer)
    {
        var str = System.Text.Encoding.UTF8.GetString(buffer);

        var jdata = LitJson.JsonMapper.ToObject(str);
        float time = 0f;
        if (jdata.HasValue("time"))
            time = jdata.TryGet("time", (float) - 1f);
        var pingvalue = (Time.time - time) * 1000f;
        if (OnConnectUpdatePing != null)
            OnConnectUpdatePing((int)pingvalue);
    }
    /// <summary>
    /// Once more than eight samples are stored, the oldest is removed before the new one is added,
    /// so the window holds at most nine. Nine samples totalling 900 give an average of 100, which
    /// is halved to 50.
    /// </summary>
    private void CalculateDelayTimeForServer(float delayTime)
    {
        if (m_DelayTimeQueue.Count > 8)
        {
            m_TotalDelayTimeForServer -= m_DelayTimeQueue.Dequeue();
        }
        m_DelayTimeQueue.Enqueue(delayTime);
        m_TotalDelayTimeForServer += delayTime;
        m_AVGDelayTimeForServer = (m_TotalDelayTimeForServer / m_DelayTimeQueue.Count) * 0.5f; //除以2, 事件分发算一次, 这里的延时主要给事件分发用，所以要/2来模拟服务器延时
    }
    private string m_CurrConnectIP = string.Empty;
    private int m_CurrConnectPort;
    /// <summary>
    /// Resolves the host name and picks IPv4 or IPv6 through IPv6SupportMidleware. It then starts
    /// an asynchronous connect, blocks the caller for up to three seconds, and arms the first
    /// receive. If already connected, it only closes the current socket and returns without
    /// reconnecting.
    /// </summary>
    public void BeginConnectServer(string ip, int port)
    {
        m_CurrConnectIP = ip;
        m_CurrConnectPort = port;
        // UpdateConnection locks on the same object, so a connect attempt and a disconnection
        // reset never run at the same time.
        lock (this)
        {
            Debuger.Log(@"开始连接=" + ip + ":" + port);
            if (!IsDisconnected)
            {
                Debuger.LogError("连接时候 手动断开");
                CloseAndJoin();
                return;
            }

            //IP 转换域名成IP
            Debuger.Log("开始连接");
            IPAddress[] ipAddrs = Dns.GetHostAddresses(ip);
            // When the name resolves to several addresses, ip ends up holding the last one.
            foreach (IPAddress address in ipAddrs)
            {
                Debuger.Log(address);
                ip = address.ToString();
            }

            ///发起链接
            string serverip = string.Empty;
            AddressFamily addrFamily = AddressFamily.InterNetwork;
            IPv6SupportMidleware.getIPType(ip, port.ToString(), out serverip, out addrFamily);
            if (!string.IsNullOrEmpty(serverip))
                ip = serverip;

            m_Client = new Socket(addrFamily, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                //异步
                _AsynConnect = m_Client.BeginConnect(new IPEndPoint(IPAddress.Parse(ip), port), ConnectCallback, m_Client);
                // The drain delegate is assigned before IsDisconnected is cleared, so every send
                // accepted after this point has a delegate to run.
                m_CheckSendQuene = OnCheckSendQueueCallBack;

                IsDisconnected = false;
                m_LogOnAccountSocket = true;
                // A value of 1 makes FixBuffer write a two-byte length header.
                DataPattern = 1;
                //等待链接上
                bool success = _AsynConnect.AsyncWaitHandle.WaitOne(3000, false);
                _AsynConnect.AsyncWaitHandle.Close();
                var socket = (Socket)_AsynConnect.AsyncState;
                socket.EndConnect(_AsynConnect);
                _AsynConnect = null;
                socket.Blocking = false;
                //启动接受线程
                if (success)
                {
                    if (m_Client != null)
                    {
                        m_Client.Blocking = false;
                        m_Client.ReceiveTimeout = 3000;   //***设置接收的超时
                        m_Client.SendTimeout = 3000;   //***设置发送数据的超时
                        m_Client.SendBufferSize = 40000;//40k
                    }
                    ReceiveMsg();

                }
            }
            catch (Exception ex)
            {
                // This takes effect only if IsDisconnected was already cleared above. If
                // BeginConnect itself throws, IsDisconnected is still true and no disconnection is
                // reported.
                InformDisconnected();
                Debuger.Log("连接失败=" + ex.Message);
            }
        }

    }

    /// <summary>
    /// Runs on a socket thread and only records the connect result for Update to report.
    /// </summary>
    void ConnectCallback(IAsyncResult ar)
    {
        m_NotifyConnectOK = ((Socket)ar.AsyncState).Connected;
    }
    /// <summary>
    /// Closes the socket, then blocks until any outstanding send and receive finish before
    /// releasing their wait handles. Each step has its own try, so one failure does not skip the
    /// rest; a failure sets IsDisconnected and stores the error text.
    /// </summary>
    public void CloseAndJoin()
    {
        try
        {
            if (m_Client != null)
            {
                if (m_Client.Connected)
                {
                    m_Client.Close();
                }
                m_Client = null;
            }
        }
        catch (Exception ex)
        {
            IsDisconnected = true;
            m_SocketArgs.Message = "关闭连接错误: " + ex.ToString();
        }

        try
        {
            if (_AsyncSend != null)
            {
                _AsyncSend.AsyncWaitHandle.WaitOne();
            }
            if (_AsyncSend != null)
            {
                _AsyncSend.AsyncWaitHandle.Close();
                _AsyncSend = null;
            }
        }
        catch (Exception ex)
        {
            IsDisconnected = true;
            m_SocketArgs.Message = "关闭连接错误: " + ex.ToString();
        }

        try
        {
            if (_AsynRecv != null)
            {
                _AsynRecv.AsyncWaitHandle.WaitOne();
            }
            if (_AsynRecv != null)
            {
                _AsynRecv.AsyncWaitHandle.Close();
                _AsynRecv = null;
            }
        }
        catch (Exception ex)
        {
            IsDisconnected = true;
            m_SocketArgs.Message = "关闭连接错误: " + ex.ToString();
        }

        try
        {
            if (_AsynConnect != null)
            {
                _AsynConnect.AsyncWaitHandle.Close();
                _AsynConnect = null;
            }
        }
        catch (Exception ex)
        {
            IsDisconnected = true;
            m_SocketArgs.Message = "关闭连接错误: " + ex.ToString();
        }
    }
    /// <summary>
    /// Completes an asynchronous disconnect, marks the client disconnected, and reconnects to the
    /// last address given to BeginConnectServer.
    /// </summary>
    private void DisconnectCallback(IAsyncResult ar)
    {
        m_Client.EndDisconnect(ar);
        IsDisconnected = true;
        m_Client = null;
        BeginConnectServer(m_CurrConnectIP, m_CurrConnectPort);
    }
    /// <summary>
    /// Sends one queued buffer while holding the queue lock. SendCallBack calls this again after
    /// each finished send, so the queue drains one buffer at a time.
    /// </summary>
    private void OnCheckSendQueueCallBack()
    {
        lock (m_SendQueue)
        {
            if (m_SendQueue.Count > 0)
            {
                Send(m_SendQueue.Dequeue());
            }
        }
    }

    //发送数据队列
    private Queue<byte[]> m_SendQueue = new Queue<byte[]>();

    //接收缓冲区
    private byte[] m_ReceiveBuffer = new byte[1024 * 2];
    //接收的数据包
    private MemoryStream_LittleEndian m_ReceiveMS = new MemoryStream_LittleEndian();
    /// <summary>
    /// Complete packets passed from the receive thread to Update. Every access locks on the queue
    /// itself.
    /// </summary>
    private Queue<byte[]> m_ReceiveQueue = new Queue<byte[]>();

    //数据长度包多大：当前数据包格式 4bytes 长度 + 1byte 是否压缩 + 数据
    public byte DataPattern = 1;
    /// <summary>
    /// Frames a payload as a 4-byte little-endian length, a compression flag byte, then the bytes.
    /// The length counts the flag, so a 20-byte payload is written as length 21, 25 bytes in all,
    /// which matches what ReceiveCallBack reads.
    /// </summary>
    private byte[] FixBufferString(byte[] buffer, bool bCompressed)
    {
        if (buffer == null)
            return null;
        using (MemoryStream_LittleEndian ms = new MemoryStream_LittleEndian())
        {

            ms.WriteInt(buffer.Length + 1);
            if (bCompressed)
                ms.WriteByte(1);
            else
                ms.WriteByte(0);
            ms.WriteBytes(buffer,false);
            byte[] ret = ms.ToArray();
            return ret;
        }
    }
    /// <summary>
    /// Encrypts the payload with CRC16AndXOR and checksums the encrypted bytes. It then writes a
    /// length (two bytes when DataPattern is 1, four when 0), a flag byte, the CRC16, and the data.
    /// The length covers flag, checksum and data, so a 50-byte payload gives 53.
    /// </summary>
    private byte[] FixBuffer(byte[] buffer, bool bCompressed)
    {
        if (buffer == null)
            return null;
        buffer = CRC16AndXOR.Instance.EncryptComm(buffer);
        var crc16 = CRC16AndXOR.Instance.GetCrc16(buffer);
        using (MemoryStream_LittleEndian ms = new MemoryStream_LittleEndian())
        {
            if (DataPattern == 1)
                ms.WriteShort((short)(buffer.Length + 1 + 2));
            else if (DataPattern == 0)
                ms.WriteInt(buffer.Length + 1 + 2);
            if (bCompressed)
                ms.WriteByte(1);
            else
                ms.WriteByte(0);
            ms.WriteShort(crc16);
            ms.WriteBytes(buffer,true);
            byte[] ret = ms.ToArray();
            return ret;
        }
    }
    /// <summary>
    /// Encodes the JSON as UTF-8, compresses it above the threshold, frames it with
    /// FixBufferString, and queues it. When the network is unreachable it shows a notice and the
    /// loading window, then still goes on to the connection check.
    /// </summary>
    public void SendMessageString(string json)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debuger.Log("请保持网络通畅！");
            UIToast.Instance.SetText("请保持网络通畅！", 20);
            TinyFrameWork.UIManager.GetInstance().HideWindow(WindowID.WindowID_Loading);
            var win = TinyFrameWork.UIManager.GetInstance().ShowWindow(WindowID.WindowID_Loading) as Loading;
            win.HaveChat();
        }
        if (IsDisconnected == true)
        {
            Debuger.Log("已断开连接·····················");
            return;
        }
        byte[] byteData = System.Text.Encoding.UTF8.GetBytes(json);
        if (byteData == null)
            return;

        byte[] byteData1;
        bool compress;
        if (byteData.Length > CompressWhenLenBigThan)
        {
            compress = true;
            byteData1 = ZlibHelper.CompressBytesToBytes(byteData, 1);
        }
        else
        {
            compress = false;
            byteData1 = byteData;
        }
        byte[] buffer = FixBufferString(byteData1, compress);

        lock (m_SendQueue)
        {
            m_SendQueue.Enqueue(buffer);
            // Each enqueue starts a background task that sends one buffer; SendCallBack keeps the
            // queue draining after that.
            System.Threading.Tasks.Task.Run(m_CheckSendQuene);
        }
    }
    /// <summary>
    /// Puts the 2-byte message id before the body and compresses the combined bytes above the
    /// threshold. The result is framed with FixBuffer, which adds encryption and a checksum.
    /// </summary>
    public void SendMessage(Int16 msgID, byte[] byteData)
    {
        if (IsDisconnected == true)
        {
            return;
        }
        if (byteData == null)
            return;

        byte[] buffer = null;
        bool compress = false;
        using (MemoryStream_LittleEndian ms = new MemoryStream_LittleEndian())
        {
            ms.WriteShort(msgID);
            ms.WriteBytes(byteData,true);
            buffer = ms.ToArray();
            compress = buffer.Length >CompressWhenLenBigThan;
            if (compress)
                buffer = ZlibHelper.CompressBytesToBytes(buffer,1);
        }
        buffer = FixBuffer(buffer,compress);
        lock (m_SendQueue)
        {
            m_SendQueue.Enqueue(buffer);
            System.Threading.Tasks.Task.Run(m_CheckSendQuene);
        }
    }
    /// <summary>
    /// 真实发送数据
    /// </summary>
    /// <param name="buffer"></param>
    private void Send(byte[] buffer)
    {

        try
        {
            _AsyncSend = m_Client.BeginSend(
                 buffer, 0, buffer.Length, SocketFlags.None,
                 new AsyncCallback(SendCallBack), m_Client);
        }
        catch(Exception)
        {
        }
        
    }
    /// <summary>
    /// 发送数据回调
    /// </summary>
    /// <param name="ar"></param>
    private void SendCallBack(IAsyncResult ar)
    {
        // Completes the write, then sends the next queued buffer from this callback thread.
        int bytesSend = m_Client.EndSend(ar);

        OnCheckSendQueueCallBack();
    }
    /// <summary>
    /// 开始异步接受数据
    /// </summary>
    private void ReceiveMsg()
    {
        try
        {
            // Armed again after each processed read, so only one receive at a time fills the
            // shared 2 KB buffer.
            _AsynRecv = m_Client.BeginReceive(m_ReceiveBuffer, 0, m_ReceiveBuffer.Length, SocketFlags.None,
            new AsyncCallback(ReceiveCallBack), m_Client);
        }
        catch
        {
            Debuger.Log("ReceiveMsg error 11");
            InformDisconnected();
        }
        
    }
    /// <summary>
    /// 异步接收服务器消息回调方法
    /// </summary>
    /// <param name="ar"></param>
    private void ReceiveCallBack(IAsyncResult ar)
    {

        try
        {
            // A read of zero bytes means the server closed the connection, which the else branch
            // handles.
            int bytesRead = m_Client.EndReceive(ar);
            if (bytesRead > 0)
            {
                //--------
                //接收的数据压入消息栈
                //--------
                //Write to the buffer
                m_ReceiveMS.Position = m_ReceiveMS.Length;
                // Appends the new bytes after any partial packet kept from earlier reads.
                m_ReceiveMS.Write(m_ReceiveBuffer, 0, bytesRead);
                Int32 HeaderSize = 0;
                // Both patterns read a 4-byte length header when receiving.
                if (DataPattern == 1)
                    HeaderSize = 4;
                else if (DataPattern == 0)
                    HeaderSize = 4;
                if (m_ReceiveMS.Length > HeaderSize)
                {
                    // Pulls out as many whole packets as the stream holds. With 30 bytes buffered
                    // and a length of 21, bytes 4 to 24 become one packet, and the last 5 bytes
                    // move to the front for the next pass.
                    while (m_ReceiveMS.Length >= HeaderSize)
                    {
                        m_ReceiveMS.Position = 0;
                        Int32 messageLen = m_ReceiveMS.ReadInt();
                        //包体至少包含1byte 是否压缩
                        if (messageLen < 1)
                        {
                            // A length below 1 cannot hold the compression flag, so the buffered
                            // data is discarded and the connection is treated as lost.
                            Debuger.Log("包长度无效=" + messageLen);
                            m_ReceiveMS.Position = 0;
                            m_ReceiveMS.SetLength(0);
                            InformDisconnected();
                            return;
                        }
                        //长度不够继续读,下一次拼接后再处理,
                        if (m_ReceiveMS.Length >= (long)messageLen + HeaderSize)
                        {
                            //读取长度是包头长度+包体内容长度
                            byte[] packetBuffer = new byte[messageLen];
                            m_ReceiveMS.Position = HeaderSize;
                            m_ReceiveMS.Read(packetBuffer, 0, messageLen);
                            lock (m_ReceiveQueue)
                            {
                                m_ReceiveQueue.Enqueue(packetBuffer);
                            }
                            //Remove the packet from the buffer since it has been queued
                            int leftlen = (int)m_ReceiveMS.Length - (HeaderSize + messageLen);
                            // Leftover bytes are copied out and written back at position 0, so the
                            // next header is always read from the start of the stream.
                            if (leftlen > 0)
                            {
                                m_ReceiveMS.Position = HeaderSize + messageLen;
                                byte[] leftBuff = new byte[leftlen];
                                m_ReceiveMS.Read(leftBuff, 0, leftlen);
                                m_ReceiveMS.Position = 0;
                                m_ReceiveMS.SetLength(0);
                                m_ReceiveMS.Write(leftBuff, 0, leftBuff.Length);
                                leftBuff = null;
                            }
                            else
                            {
                                m_ReceiveMS.Position = 0;
                                m_ReceiveMS.SetLength(0);
                                // Nothing is left, so the loop stops until the next read arrives.
                                break;
                            }

                        }
                        else
                        {
                            break;
                        }
                    }//while

                }
                ReceiveMsg();

            }//if
            else
            {
                Debuger.Log(@"服务器{0}断开连接2222222222222");
                InformDisconnected();
            }
        }//try

        catch (Exception error)
        {
            Debuger.Log(string.Format("传递过来的异常值为：{0}", error));
            Debuger.Log(@"服务器{0}断开连接3333333");
            InformDisconnected();
        }

    }
    /// <summary>
    /// 通知外部连接断开
    /// </summary>
    private void InformDisconnected()
    {

        // Only sets a flag for Update to act on. It is ignored when already disconnected, so
        // repeated failures are reported once.
        if (IsDisconnected)
            return;
        m_InformDisconnection = true;
        m_SocketArgs.Message = "已经断开连接";
        Debuger.Log("InformDisconnected 已经断开连接");
    }
    bool m_InformDisconnection = false;
    /// <summary>
    /// Runs on the main thread to apply a pending disconnection. It drops queued outgoing and
    /// incoming data, sets IsDisconnected, dispatches m_SocketArgs and calls OnConnectFail. It
    /// returns false so Update skips the heartbeat.
    /// </summary>
    private bool UpdateConnection()
    {
        if (m_InformDisconnection)
        {
            lock (this)
            {
                m_InformDisconnection = false;
                m_SendQueue.Clear();
                m_ReceiveQueue.Clear();
                IsDisconnected = true;
                m_SocketArgs.Message = "网络断开连接";
                EventDispatcher.Instance.Dispatch(m_SocketArgs);
                if (OnConnectFail != null)
                    OnConnectFail();
                return false;
            }
        }
        return true;
    }
}
