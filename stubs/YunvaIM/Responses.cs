// Stands in for the Yunva voice SDK's reply messages (YunvaIM.Im*Resp / Im*Notify). Each reads its
// fields from the parser handle and queues its event, as the project's ImNetStateNotify does. The
// replies this stand-in never sends carry no fields.
namespace YunvaIM
{
    public class ImRecordStopResp : YunvaMsgBase
    {
        public uint time;
        public string strfilepath;

        public ImRecordStopResp(object Parser) : base()
        {
            uint handle = (uint)Parser;
            time = YunVaImInterface.parser_get_uint32(handle, 1, 0);
            strfilepath = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(handle, 2, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_RECORD_STOP_RESP, this));
        }
    }

    public class ImUploadFileResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string fileurl;

        public ImUploadFileResp(object Parser) : base()
        {
            uint handle = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(handle, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(handle, 2, 0), false);
            fileurl = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(handle, 3, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_UPLOAD_FILE_RESP, this));
        }
    }

    public class ImDownLoadFileResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string filename;

        public ImDownLoadFileResp(object Parser) : base()
        {
            uint handle = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(handle, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(handle, 2, 0), false);
            filename = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(handle, 3, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_DOWNLOAD_FILE_RESP, this));
        }
    }

    public class ImRecordVolumeNotify : YunvaMsgBase
    {
        public ImRecordVolumeNotify(object Parser) : base()
        {
        }
    }

    public class ImPlayPercentNotify : YunvaMsgBase
    {
        public ImPlayPercentNotify(object Parser) : base()
        {
        }
    }

    public class ImReconnectionNotify : YunvaMsgBase
    {
        public ImReconnectionNotify(object Parser) : base()
        {
        }
    }

    public class ImGetThirdBindInfoResp : YunvaMsgBase
    {
        public ImGetThirdBindInfoResp(object Parser) : base()
        {
        }
    }

    public class ImThirdLoginResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string tt;

        public ImThirdLoginResp(object Parser) : base()
        {
            uint handle = (uint)Parser;
            result = YunVaImInterface.parser_get_integer(handle, 1, 0);
            msg = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(handle, 2, 0), false);
            tt = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(handle, 3, 0), false);
            YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_THIRD_LOGIN_RESP, this));
        }
    }

    public class ImSpeechStopResp : YunvaMsgBase
    {
        public ImSpeechStopResp(object Parser) : base()
        {
        }
    }

    public class ImChannelLoginResp : YunvaMsgBase
    {
        public ImChannelLoginResp(object Parser) : base()
        {
        }
    }
}
