// Stands in for the Yunva voice SDK's native bridge (YunvaIM.YunVaImInterface and its helpers): a
// native reply is a parser handle holding fields by tag; the message classes read it in their
// constructors and queue their event on eventQueue, which YunVaImSDK hands to the waiting callback.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

namespace YunvaIM
{
    public static class YunVaImInterface
    {
        public static Queue<InvokeEventClass> eventQueue = new Queue<InvokeEventClass>();

        private static readonly Dictionary<uint, object[]> parsers = new Dictionary<uint, object[]>();
        private static readonly List<IntPtr> strings = new List<IntPtr>();
        private static uint lastParser;

        public static int parser_get_integer(uint parser, int tag, int index)
        {
            object value = Field(parser, tag);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public static uint parser_get_uint32(uint parser, int tag, int index)
        {
            object value = Field(parser, tag);
            return value == null ? 0u : Convert.ToUInt32(value);
        }

        // The string belongs to the parser and is freed with it unless the reader frees it first.
        public static IntPtr parser_get_string(uint parser, int tag, int index)
        {
            IntPtr text = Marshal.StringToCoTaskMemUTF8((string)Field(parser, tag) ?? string.Empty);
            strings.Add(text);
            return text;
        }

        public static string IntPtrToString(IntPtr ptr, bool isFree)
        {
            string text = Marshal.PtrToStringUTF8(ptr);
            if (isFree && strings.Remove(ptr))
                Marshal.FreeCoTaskMem(ptr);
            return text;
        }

        // Builds the reply message for command with fields at tags 1, 2, 3, ... as the native side does.
        internal static YunvaMsgBase Reply(ProtocolEnum command, params object[] fields)
        {
            uint parser = ++lastParser;
            parsers[parser] = fields;
            try
            {
                return YunvaMsgBase.GetMsg((uint)command, parser);
            }
            finally
            {
                parsers.Remove(parser);
                foreach (IntPtr text in strings)
                    Marshal.FreeCoTaskMem(text);
                strings.Clear();
            }
        }

        private static object Field(uint parser, int tag)
        {
            object[] fields = parsers[parser];
            return tag >= 1 && tag <= fields.Length ? fields[tag - 1] : null;
        }
    }

    public static class YunvaLogPrint
    {
        public static void YvDebugLog(string tag, string message)
        {
            Debug.Log(tag + ": " + message);
        }
    }

    public class InvokeEventClass
    {
        public ProtocolEnum eventType;
        public YunvaMsgBase dataObj;

        public InvokeEventClass(ProtocolEnum eventType, YunvaMsgBase dataObj)
        {
            this.eventType = eventType;
            this.dataObj = dataObj;
        }
    }

    public enum ProtocolEnum : uint
    {
        IM_THIRD_LOGIN_RESP = 69635,
        IM_NET_STATE_NOTIFY = 69654,
        IM_RECORD_STOP_RESP = 102402,
        IM_RECORD_FINISHPLAY_RESP = 102404,
        IM_UPLOAD_FILE_RESP = 102417,
        IM_DOWNLOAD_FILE_RESP = 102419
    }

    public enum YvNet
    {
        YvNetDisconnect = 0,
        YvNetConnect = 1
    }
}
