/*
 * Defines two IM messages read from a native parser handle. Each constructor unboxes Parser as a
 * uint and reads numbered fields through YunVaImInterface.parser_get_*. It then enqueues an
 * InvokeEventClass carrying its protocol id on YunVaImInterface.eventQueue for later dispatch.
 */
using System;
using UnityEngine;
namespace YunvaIM
{
   //网络通知
   public class ImNetStateNotify : YunvaMsgBase
    {      
        public YvNet netState;
        
        public ImNetStateNotify(System.Object Parser) :base()
        {
			// Parser must hold a boxed uint; any other type makes this unboxing cast throw.
			uint handle = (uint)Parser;
            netState = (YvNet)YunVaImInterface.parser_get_integer(handle,1,0);
            YunvaLogPrint.YvDebugLog("ImNetStateNotify", string.Format("netState:{0}",netState));
			YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_NET_STATE_NOTIFY,this));
        }
    }

   //录音播放完成回调
   public class ImRecordFinishPlayResp : YunvaMsgBase
   {
       public uint result;
       public string describe;
       public string ext;
       public ImRecordFinishPlayResp(System.Object Parser) : base()
       {
           uint handle = (uint)Parser;

           result = YunVaImInterface.parser_get_uint32(handle, 1, 0);
           // Fields 2 and 3 come back as native string pointers and are converted with
           // IntPtrToString.
           describe = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(handle, 2, 0), false);
           ext = YunVaImInterface.IntPtrToString(YunVaImInterface.parser_get_string(handle, 3, 0), false);
           YunVaImInterface.eventQueue.Enqueue(new InvokeEventClass(ProtocolEnum.IM_RECORD_FINISHPLAY_RESP, this));
           YunvaLogPrint.YvDebugLog("ImRecordFinishPlayResp", string.Format("result:{0},describe:{1},ext:{2}", result, describe, ext));
       }
   }



}
