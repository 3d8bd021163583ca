// Stands in for the Yunva voice SDK (YunvaIM.YunVaImSDK and its MonoSingleton base). There is no
// microphone or voice server here: a recording is an empty file, an upload (once logged in) answers the file's
// file:// address, a download copies such a local file, and playing a file completes at once.
// Every answer reaches its callback in the SDK object's next Update, as the native replies do.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace YunvaIM
{
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T m_Instance;

        public static T instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = FindObjectOfType<T>();
                    if (m_Instance == null)
                    {
                        GameObject go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        m_Instance = go.AddComponent<T>();
                    }
                }
                return m_Instance;
            }
        }
    }

    public class YunVaImSDK : MonoSingleton<YunVaImSDK>
    {
        private readonly Dictionary<ProtocolEnum, Queue<Action<YunvaMsgBase>>> callbacks = new Dictionary<ProtocolEnum, Queue<Action<YunvaMsgBase>>>();
        private string recordPath;
        private float recordStartTime;
        private bool initialised;
        private string loggedInUser;

        // No voice server: initialising only takes note, and any app id is accepted.
        public int YunVa_Init(int context, uint appid, string path, bool isTest)
        {
            initialised = true;
            return 0;
        }

        // tt is the third-party login JSON ({"uid":..,"nickname":..}); the login succeeds once initialised.
        public void YunVaOnLogin(string tt, string gameServerID, string[] wildCard, int readStatus, Action<ImThirdLoginResp> response)
        {
            Expect(ProtocolEnum.IM_THIRD_LOGIN_RESP, response);
            if (initialised)
                loggedInUser = tt;
            YunVaImInterface.Reply(ProtocolEnum.IM_THIRD_LOGIN_RESP, initialised ? 0 : 1, initialised ? string.Empty : "not initialised", tt);
        }

        // speech (speech-to-text) and ext are not used: there is nothing to recognise.
        public void RecordStartRequest(string filePath, int speech, string ext = "")
        {
            recordPath = string.IsNullOrEmpty(filePath) ? Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".amr") : filePath;
            recordStartTime = Time.time;
        }

        // Only recordResponse is answered; the callers pass no upload or speech callback.
        public void RecordStopRequest(Action<ImRecordStopResp> recordResponse, Action<ImUploadFileResp> uploadResponse = null, Action<ImSpeechStopResp> speechResponse = null)
        {
            string path = string.Empty;
            uint time = 0;
            if (recordPath != null)
            {
                path = recordPath;
                time = (uint)Math.Max(0f, (Time.time - recordStartTime) * 1000f);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                File.WriteAllBytes(path, new byte[0]);
                recordPath = null;
            }
            Expect(ProtocolEnum.IM_RECORD_STOP_RESP, recordResponse);
            YunVaImInterface.Reply(ProtocolEnum.IM_RECORD_STOP_RESP, time, path);
        }

        public void UploadFileRequest(string filePath, string ext, Action<ImUploadFileResp> response)
        {
            Expect(ProtocolEnum.IM_UPLOAD_FILE_RESP, response);
            if (loggedInUser == null)
                YunVaImInterface.Reply(ProtocolEnum.IM_UPLOAD_FILE_RESP, 1, "not logged in", string.Empty);
            else if (File.Exists(filePath))
                YunVaImInterface.Reply(ProtocolEnum.IM_UPLOAD_FILE_RESP, 0, string.Empty, new Uri(Path.GetFullPath(filePath)).AbsoluteUri);
            else
                YunVaImInterface.Reply(ProtocolEnum.IM_UPLOAD_FILE_RESP, 1, "no such file: " + filePath, string.Empty);
        }

        public void DownLoadFileRequest(string fileUrl, string filePath, string ext, Action<ImDownLoadFileResp> response)
        {
            Expect(ProtocolEnum.IM_DOWNLOAD_FILE_RESP, response);
            Uri uri;
            if (!Uri.TryCreate(fileUrl, UriKind.Absolute, out uri) || !uri.IsFile || !File.Exists(uri.LocalPath))
            {
                YunVaImInterface.Reply(ProtocolEnum.IM_DOWNLOAD_FILE_RESP, 1, "not a local file: " + fileUrl, string.Empty);
                return;
            }
            string target = string.IsNullOrEmpty(filePath) ? uri.LocalPath : filePath;
            if (target != uri.LocalPath)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
                File.Copy(uri.LocalPath, target, true);
            }
            YunVaImInterface.Reply(ProtocolEnum.IM_DOWNLOAD_FILE_RESP, 0, string.Empty, target);
        }

        // No sound device: an existing file finishes playing at once. url is not fetched.
        public void RecordStartPlayRequest(string filePath, string url, string ext, Action<ImRecordFinishPlayResp> response)
        {
            Expect(ProtocolEnum.IM_RECORD_FINISHPLAY_RESP, response);
            if (File.Exists(filePath))
                YunVaImInterface.Reply(ProtocolEnum.IM_RECORD_FINISHPLAY_RESP, 0u, "play finished", ext);
            else
                YunVaImInterface.Reply(ProtocolEnum.IM_RECORD_FINISHPLAY_RESP, 1u, "no such file: " + filePath, ext);
        }

        void Update()
        {
            while (YunVaImInterface.eventQueue.Count > 0)
            {
                InvokeEventClass e = YunVaImInterface.eventQueue.Dequeue();
                Queue<Action<YunvaMsgBase>> waiting;
                if (callbacks.TryGetValue(e.eventType, out waiting) && waiting.Count > 0)
                    waiting.Dequeue()(e.dataObj);
            }
        }

        private void Expect<T>(ProtocolEnum command, Action<T> response) where T : YunvaMsgBase
        {
            Queue<Action<YunvaMsgBase>> waiting;
            if (!callbacks.TryGetValue(command, out waiting))
                callbacks[command] = waiting = new Queue<Action<YunvaMsgBase>>();
            waiting.Enqueue(msg => { if (response != null) response((T)msg); });
        }
    }
}
