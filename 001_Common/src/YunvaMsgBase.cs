/*
 * Serves as the common base of the IM message classes and holds GetMsg, the factory that turns a
 * command id and a parser object into the matching message.
 */
using System;
using YunvaIM;

public class YunvaMsgBase
{
    public YunvaMsgBase()
    {
    }

    //根据命令号创建对应的消息
    public static YunvaMsgBase GetMsg(uint CmdId, System.Object Parser)
    {
        // Each recognized CmdId builds its message at once, and the constructor reads Parser
        // immediately; the two classes in ImMessageManager also queue themselves on eventQueue.
        // Unrecognized ids return null, so callers must check the result.
        switch (CmdId)
        {
            case 102417:
                return new ImUploadFileResp(Parser);
            case 102419:
                return new ImDownLoadFileResp(Parser);
            case 102421:
                return new ImRecordVolumeNotify(Parser);
            case 102422:
                return new ImPlayPercentNotify(Parser);
            case 102402:
                return new ImRecordStopResp(Parser);
            case 102404:
                return new ImRecordFinishPlayResp(Parser);
            case 69654:
                return new ImNetStateNotify(Parser);
            case 69651:
                return new ImReconnectionNotify(Parser);
            case 69653:
                return new ImGetThirdBindInfoResp(Parser);
            case 69635:
                return new ImThirdLoginResp(Parser);
            case 102409:
                return new ImSpeechStopResp(Parser);
            case 90120:
                return new ImChannelLoginResp(Parser);
            default:
                return null;
        }
    }
}
